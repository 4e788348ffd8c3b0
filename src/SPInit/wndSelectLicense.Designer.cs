namespace SPInit {
    partial class wndSelectLicense {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.licenseListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsLicense = new SPInit.dsLicense();
            this.button1 = new System.Windows.Forms.Button();
            this.licensecodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customercodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kyotencodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pccodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customernameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.systemnameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.limitdateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filenameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLicense)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.licensecodeDataGridViewTextBoxColumn,
            this.customercodeDataGridViewTextBoxColumn,
            this.kyotencodeDataGridViewTextBoxColumn,
            this.pccodeDataGridViewTextBoxColumn,
            this.customernameDataGridViewTextBoxColumn,
            this.systemnameDataGridViewTextBoxColumn,
            this.limitdateDataGridViewTextBoxColumn,
            this.filenameDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.licenseListBindingSource;
            this.dataGridView1.Location = new System.Drawing.Point(8, 8);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(880, 280);
            this.dataGridView1.TabIndex = 0;
            // 
            // licenseListBindingSource
            // 
            this.licenseListBindingSource.DataMember = "LicenseList";
            this.licenseListBindingSource.DataSource = this.dsLicense;
            // 
            // dsLicense
            // 
            this.dsLicense.DataSetName = "dsLicense";
            this.dsLicense.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(8, 296);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(144, 48);
            this.button1.TabIndex = 1;
            this.button1.Text = "選　択";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // licensecodeDataGridViewTextBoxColumn
            // 
            this.licensecodeDataGridViewTextBoxColumn.DataPropertyName = "license_code";
            this.licensecodeDataGridViewTextBoxColumn.HeaderText = "ライセンスコード";
            this.licensecodeDataGridViewTextBoxColumn.Name = "licensecodeDataGridViewTextBoxColumn";
            this.licensecodeDataGridViewTextBoxColumn.Width = 155;
            // 
            // customercodeDataGridViewTextBoxColumn
            // 
            this.customercodeDataGridViewTextBoxColumn.DataPropertyName = "customer_code";
            this.customercodeDataGridViewTextBoxColumn.HeaderText = "管理番号";
            this.customercodeDataGridViewTextBoxColumn.Name = "customercodeDataGridViewTextBoxColumn";
            this.customercodeDataGridViewTextBoxColumn.Width = 95;
            // 
            // kyotencodeDataGridViewTextBoxColumn
            // 
            this.kyotencodeDataGridViewTextBoxColumn.DataPropertyName = "kyoten_code";
            this.kyotencodeDataGridViewTextBoxColumn.HeaderText = "kyoten_code";
            this.kyotencodeDataGridViewTextBoxColumn.Name = "kyotencodeDataGridViewTextBoxColumn";
            this.kyotencodeDataGridViewTextBoxColumn.Visible = false;
            // 
            // pccodeDataGridViewTextBoxColumn
            // 
            this.pccodeDataGridViewTextBoxColumn.DataPropertyName = "pc_code";
            this.pccodeDataGridViewTextBoxColumn.HeaderText = "pc_code";
            this.pccodeDataGridViewTextBoxColumn.Name = "pccodeDataGridViewTextBoxColumn";
            this.pccodeDataGridViewTextBoxColumn.Visible = false;
            // 
            // customernameDataGridViewTextBoxColumn
            // 
            this.customernameDataGridViewTextBoxColumn.DataPropertyName = "customer_name";
            this.customernameDataGridViewTextBoxColumn.HeaderText = "ライセンス先";
            this.customernameDataGridViewTextBoxColumn.Name = "customernameDataGridViewTextBoxColumn";
            this.customernameDataGridViewTextBoxColumn.Width = 125;
            // 
            // systemnameDataGridViewTextBoxColumn
            // 
            this.systemnameDataGridViewTextBoxColumn.DataPropertyName = "system_name";
            this.systemnameDataGridViewTextBoxColumn.HeaderText = "システム名";
            this.systemnameDataGridViewTextBoxColumn.Name = "systemnameDataGridViewTextBoxColumn";
            this.systemnameDataGridViewTextBoxColumn.Width = 110;
            // 
            // limitdateDataGridViewTextBoxColumn
            // 
            this.limitdateDataGridViewTextBoxColumn.DataPropertyName = "limit_date";
            this.limitdateDataGridViewTextBoxColumn.HeaderText = "有効期限";
            this.limitdateDataGridViewTextBoxColumn.Name = "limitdateDataGridViewTextBoxColumn";
            this.limitdateDataGridViewTextBoxColumn.Width = 95;
            // 
            // filenameDataGridViewTextBoxColumn
            // 
            this.filenameDataGridViewTextBoxColumn.DataPropertyName = "filename";
            this.filenameDataGridViewTextBoxColumn.HeaderText = "filename";
            this.filenameDataGridViewTextBoxColumn.Name = "filenameDataGridViewTextBoxColumn";
            this.filenameDataGridViewTextBoxColumn.Visible = false;
            // 
            // wndSelectLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 353);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.Name = "wndSelectLicense";
            this.Text = "ライセンスキー選択";
            this.Load += new System.EventHandler(this.wndSelectLicense_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLicense)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource licenseListBindingSource;
        private dsLicense dsLicense;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewTextBoxColumn licensecodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn customercodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn kyotencodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pccodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn customernameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn systemnameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn limitdateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn;
    }
}
