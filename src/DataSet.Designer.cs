using System;
namespace Dokumenty_zbiorcze {
    public partial class DataSet : global::System.Data.DataSet {
        private KategoriaDataTable tableKategoria;
        
        private MagazynDataTable tableMagazyn;
        
        private OkresDataTable tableOkres;
        
        private PADataTable tablePA;
        
        private PoziomCenDataTable tablePoziomCen;
        
        private TypDokumentuDataTable tableTypDokumentu;
        
        private ZDDataTable tableZD;
        
        private ZKDataTable tableZK;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DataSet() {
            this.DataSetName = "DataSet";
            this.tableKategoria = new KategoriaDataTable();
            base.Tables.Add(this.tableKategoria);
            this.tableMagazyn = new MagazynDataTable();
            base.Tables.Add(this.tableMagazyn);
            this.tableOkres = new OkresDataTable();
            base.Tables.Add(this.tableOkres);
            this.tablePA = new PADataTable();
            base.Tables.Add(this.tablePA);
            this.tablePoziomCen = new PoziomCenDataTable();
            base.Tables.Add(this.tablePoziomCen);
            this.tableTypDokumentu = new TypDokumentuDataTable();
            base.Tables.Add(this.tableTypDokumentu);
            this.tableZD = new ZDDataTable();
            base.Tables.Add(this.tableZD);
            this.tableZK = new ZKDataTable();
            base.Tables.Add(this.tableZK);
        }
        
        public KategoriaDataTable Kategoria {
            get {
                return this.tableKategoria;
            }
        }
        
        public MagazynDataTable Magazyn {
            get {
                return this.tableMagazyn;
            }
        }
        
        public OkresDataTable Okres {
            get {
                return this.tableOkres;
            }
        }
        
        public PADataTable PA {
            get {
                return this.tablePA;
            }
        }
        
        public PoziomCenDataTable PoziomCen {
            get {
                return this.tablePoziomCen;
            }
        }
        
        public TypDokumentuDataTable TypDokumentu {
            get {
                return this.tableTypDokumentu;
            }
        }
        
        public ZDDataTable ZD {
            get {
                return this.tableZD;
            }
        }
        
        public ZKDataTable ZK {
            get {
                return this.tableZK;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void BazaDanychRowChangeEventHandler(object sender, BazaDanychRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void KategoriaRowChangeEventHandler(object sender, KategoriaRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void MagazynRowChangeEventHandler(object sender, MagazynRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void MiesiacRowChangeEventHandler(object sender, MiesiacRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void OkresRowChangeEventHandler(object sender, OkresRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void PARowChangeEventHandler(object sender, PARowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void PersonelRowChangeEventHandler(object sender, PersonelRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void PoziomCenRowChangeEventHandler(object sender, PoziomCenRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void TypDokumentuRowChangeEventHandler(object sender, TypDokumentuRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ZDRowChangeEventHandler(object sender, ZDRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ZKRowChangeEventHandler(object sender, ZKRowChangeEvent e);
        
        public partial class BazaDanychRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class KategoriaDataTable : global::System.Data.TypedTableBase<KategoriaRow> {
            
            public KategoriaDataTable() {
                this.TableName = "Kategoria";
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new KategoriaRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(KategoriaRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class MagazynDataTable : global::System.Data.TypedTableBase<MagazynRow> {
            
            public MagazynDataTable() {
                this.TableName = "Magazyn";
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MagazynRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(MagazynRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class OkresDataTable : global::System.Data.TypedTableBase<OkresRow> {
            
            private global::System.Data.DataColumn columnok_Id;
            
            private global::System.Data.DataColumn columnok_Nazwa;
            
            public OkresDataTable() {
                this.TableName = "Okres";
                this.columnok_Id = new global::System.Data.DataColumn("ok_Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnok_Id);
                this.columnok_Nazwa = new global::System.Data.DataColumn("ok_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnok_Nazwa);
            }
            
            public OkresRow AddOkresRow(int ok_Id, string ok_Nazwa) {
                OkresRow rowOkresRow = ((OkresRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ok_Id, ok_Nazwa};
                rowOkresRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowOkresRow);
                return rowOkresRow;
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OkresRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(OkresRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class PADataTable : global::System.Data.TypedTableBase<PARow> {
            
            public PADataTable() {
                this.TableName = "PA";
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PARow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(PARow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class PoziomCenDataTable : global::System.Data.TypedTableBase<PoziomCenRow> {
            
            public PoziomCenDataTable() {
                this.TableName = "PoziomCen";
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PoziomCenRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(PoziomCenRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class TypDokumentuDataTable : global::System.Data.TypedTableBase<TypDokumentuRow> {
            
            private global::System.Data.DataColumn columntyp_Id;
            
            private global::System.Data.DataColumn columntyp_Nazwa;
            
            public TypDokumentuDataTable() {
                this.TableName = "TypDokumentu";
                this.columntyp_Id = new global::System.Data.DataColumn("typ_Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntyp_Id);
                this.columntyp_Nazwa = new global::System.Data.DataColumn("typ_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntyp_Nazwa);
            }
            
            public TypDokumentuRow AddTypDokumentuRow(int typ_Id, string typ_Nazwa) {
                TypDokumentuRow rowTypDokumentuRow = ((TypDokumentuRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        typ_Id, typ_Nazwa};
                rowTypDokumentuRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTypDokumentuRow);
                return rowTypDokumentuRow;
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TypDokumentuRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(TypDokumentuRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class ZDDataTable : global::System.Data.TypedTableBase<ZDRow> {
            
            public ZDDataTable() {
                this.TableName = "ZD";
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ZDRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(ZDRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class ZKDataTable : global::System.Data.TypedTableBase<ZKRow> {
            
            public ZKDataTable() {
                this.TableName = "ZK";
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ZKRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(ZKRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class KategoriaRow : global::System.Data.DataRow {
            
            internal KategoriaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class MagazynRow : global::System.Data.DataRow {
            
            internal MagazynRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class OkresRow : global::System.Data.DataRow {
            
            internal OkresRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class PARow : global::System.Data.DataRow {
            
            internal PARow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class PoziomCenRow : global::System.Data.DataRow {
            
            internal PoziomCenRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class TypDokumentuRow : global::System.Data.DataRow {
            
            internal TypDokumentuRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class ZDRow : global::System.Data.DataRow {
            
            internal ZDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class ZKRow : global::System.Data.DataRow {
            
            internal ZKRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        public partial class KategoriaRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class MagazynRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class MiesiacRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class OkresRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class PARowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class PersonelRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class PoziomCenRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class TypDokumentuRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class ZDRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class ZKRowChangeEvent : global::System.EventArgs {
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
