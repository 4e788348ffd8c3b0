using System;
using System.Data;

namespace SPInit
{
    /// <summary>
    /// ライセンス一覧の型付きデータセット（LicenseList テーブル）
    /// </summary>
    public class dsLicense : DataSet
    {
        public dsLicense()
        {
            this.DataSetName = "dsLicense";
            this.Tables.Add(new LicenseListDataTable());
        }

        public LicenseListDataTable LicenseList
        {
            get { return (LicenseListDataTable)this.Tables["LicenseList"]; }
        }

        public class LicenseListDataTable : DataTable
        {
            public LicenseListDataTable() : base("LicenseList")
            {
                foreach (string column in new string[] { "license_code", "customer_code", "kyoten_code", "pc_code", "customer_name", "system_name", "limit_date", "filename" })
                {
                    this.Columns.Add(column, typeof(string));
                }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public LicenseListRow this[int index]
            {
                get { return (LicenseListRow)this.Rows[index]; }
            }

            public LicenseListRow NewLicenseListRow()
            {
                return (LicenseListRow)this.NewRow();
            }

            public void AddLicenseListRow(LicenseListRow row)
            {
                this.Rows.Add(row);
            }

            public void AddLicenseListRow(string license_code, string customer_code, string kyoten_code, string pc_code, string customer_name, string system_name, string limit_date, string filename)
            {
                LicenseListRow row = this.NewLicenseListRow();
                row.ItemArray = new object[] { license_code, customer_code, kyoten_code, pc_code, customer_name, system_name, limit_date, filename };
                this.AddLicenseListRow(row);
            }

            protected override DataTable CreateInstance()
            {
                return new LicenseListDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(LicenseListRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LicenseListRow(builder);
            }
        }

        public class LicenseListRow : DataRow
        {
            internal LicenseListRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string license_code { get { return (string)this["license_code"]; } set { this["license_code"] = value; } }
            public string customer_code { get { return (string)this["customer_code"]; } set { this["customer_code"] = value; } }
            public string kyoten_code { get { return (string)this["kyoten_code"]; } set { this["kyoten_code"] = value; } }
            public string pc_code { get { return (string)this["pc_code"]; } set { this["pc_code"] = value; } }
            public string customer_name { get { return (string)this["customer_name"]; } set { this["customer_name"] = value; } }
            public string system_name { get { return (string)this["system_name"]; } set { this["system_name"] = value; } }
            public string limit_date { get { return (string)this["limit_date"]; } set { this["limit_date"] = value; } }
            public string filename { get { return (string)this["filename"]; } set { this["filename"] = value; } }
        }
    }
}
