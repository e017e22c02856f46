/*
 * Two-value enum, Sprzedaz and Zakup, with underlying values 0 and 1.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using InsERT;

namespace Dokumenty_zbiorcze
{
    public enum enTypTransakcji {Sprzedaz,Zakup};
}
