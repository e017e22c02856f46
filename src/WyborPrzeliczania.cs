/*
 * Price-basis dialog whose DialogResult is OK for net prices, Yes for gross, or Cancel.
 */
using System.Windows.Forms;

namespace Dokumenty_zbiorcze
{
    public partial class WyborPrzeliczania : Form
    {
        public WyborPrzeliczania()
        {
            InitializeComponent();
        }
    }
}
