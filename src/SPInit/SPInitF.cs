/*
 * Runs a dialog that installs, updates or deletes this PC's license protection record. The
 * constructor picks a mode: Delete when the command line holds /U, otherwise Install or Update
 * depending on whether SPGet holds a stored company code. Entering a license code leads through
 * txtLicCd_Validating to CheckDigit, which splits the code, and then to vGetData. vGetData fetches
 * the protection image from a web service, compares the server's hardware IDs with this PC's, and
 * either enables btnRead or removes the local file. btnRead_Click then runs vWriteSpData or
 * vDeleteData, and both work through SPGet's static fields, which every step reads and overwrites.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;

namespace SPInit
{
	/// <summary>
	/// ソフトウェア基本情報設定フォーム
	/// </summary>
	public class SPInitF : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Label lbl顧客コード;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtTrmDt;
		private System.Windows.Forms.Button btnRead;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtBase;
		private System.Windows.Forms.Label lblBase;
		private System.Windows.Forms.TextBox txtLicCd;
		private System.Windows.Forms.Label lblPcCd;
		private System.Windows.Forms.Label lblBrCd;
		private System.Windows.Forms.Label lblCpCd;
		/// <summary>
		/// Set once in the constructor and read by btnRead_Click and vGetData to choose the action
		/// and the prompt text.
		/// </summary>
		private static SetMode RunMode = SetMode.Display;
		/// <summary>
		/// Matched with Contains against the upper-cased command line, so "/u" also counts, and so
		/// does "/U" appearing anywhere inside the arguments.
		/// </summary>
		private static string ArgDel2 = "/U";
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Display is only an interim value in the constructor; before it returns it is always
		/// replaced by Install, Update or Delete.
		/// </summary>
		public enum SetMode
		{
			Display,	// 表示
			Install,	// 新規登録
			Update,		// プロテクト更新
			Delete		// プロテクト削除
		}

		// グローバル データ
		private static int dCpCd = 0;
		/// <summary>
		/// These statics are snapshots of the SPGet values, taken only in vReadData; later decoding
		/// into SPGet does not refresh them.
		/// </summary>
		private static int dBrCd = 0;
		private static int dPcCd = 0;
		private static int dWarDt = 0;
		private static int dTrmDt = 0;
		private static int dItvMt = 0;
		private static string dApxId = "";
		private static string dSpmId = "";
		private static string dRemark = "";
		/// <summary>
		/// Indexed by vDispSoft with dSoftIdx or 0; must be loaded by vReadData before any call to
		/// vDispSoft.
		/// </summary>
		public static int[] dSoft;
		public static int[] dType;
		private static int[] dModel;
		private static int[] dSInsDt;
		private static int[] dSTrmDt;
		private static int[,] dOptCd;
		/// <summary>
		/// Moved by PageUp/PageDown in OnKeyDown and clamped there to 0..9.
		/// </summary>
		public static int dSoftIdx = 0;
		private static int[] vOptCd = new int[50];
		private string ftpFile = "";

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPInitF));
			this.btnExit = new System.Windows.Forms.Button();
			this.lbl顧客コード = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblPcCd = new System.Windows.Forms.Label();
			this.lblBrCd = new System.Windows.Forms.Label();
			this.lblCpCd = new System.Windows.Forms.Label();
			this.txtLicCd = new System.Windows.Forms.TextBox();
			this.txtBase = new System.Windows.Forms.TextBox();
			this.lblBase = new System.Windows.Forms.Label();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtTrmDt = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnRead = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(384, 248);
			this.btnExit.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(104, 48);
			this.btnExit.TabIndex = 903;
			this.btnExit.Text = "終了 [Esc]";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lbl顧客コード
			// 
			this.lbl顧客コード.BackColor = System.Drawing.Color.Transparent;
			this.lbl顧客コード.Location = new System.Drawing.Point(8, 8);
			this.lbl顧客コード.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbl顧客コード.Name = "lbl顧客コード";
			this.lbl顧客コード.Size = new System.Drawing.Size(144, 39);
			this.lbl顧客コード.TabIndex = 22;
			this.lbl顧客コード.Text = "ライセンスコード";
			this.lbl顧客コード.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblPcCd);
			this.panel1.Controls.Add(this.lblBrCd);
			this.panel1.Controls.Add(this.lblCpCd);
			this.panel1.Controls.Add(this.txtLicCd);
			this.panel1.Controls.Add(this.txtBase);
			this.panel1.Controls.Add(this.lblBase);
			this.panel1.Controls.Add(this.txtRemark);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtTrmDt);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.lbl顧客コード);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(520, 184);
			this.panel1.TabIndex = 0;
			// 
			// lblPcCd
			// 
			this.lblPcCd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPcCd.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblPcCd.Location = new System.Drawing.Point(448, 8);
			this.lblPcCd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPcCd.Name = "lblPcCd";
			this.lblPcCd.Size = new System.Drawing.Size(48, 39);
			this.lblPcCd.TabIndex = 33;
			this.lblPcCd.Text = "01";
			this.lblPcCd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblBrCd
			// 
			this.lblBrCd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBrCd.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblBrCd.Location = new System.Drawing.Point(392, 8);
			this.lblBrCd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblBrCd.Name = "lblBrCd";
			this.lblBrCd.Size = new System.Drawing.Size(48, 39);
			this.lblBrCd.TabIndex = 32;
			this.lblBrCd.Text = "01";
			this.lblBrCd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCpCd
			// 
			this.lblCpCd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCpCd.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCpCd.Location = new System.Drawing.Point(304, 8);
			this.lblCpCd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCpCd.Name = "lblCpCd";
			this.lblCpCd.Size = new System.Drawing.Size(80, 39);
			this.lblCpCd.TabIndex = 31;
			this.lblCpCd.Text = "1234";
			this.lblCpCd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtLicCd
			// 
			this.txtLicCd.Font = new System.Drawing.Font("メイリオ", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtLicCd.Location = new System.Drawing.Point(160, 8);
			this.txtLicCd.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.txtLicCd.MaxLength = 8;
			this.txtLicCd.Name = "txtLicCd";
			this.txtLicCd.Size = new System.Drawing.Size(136, 39);
			this.txtLicCd.TabIndex = 0;
			this.txtLicCd.Text = "12345678";
			this.txtLicCd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtLicCd.Validating += new System.ComponentModel.CancelEventHandler(this.txtLicCd_Validating);
			// 
			// txtBase
			// 
			this.txtBase.Location = new System.Drawing.Point(128, 104);
			this.txtBase.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.txtBase.Name = "txtBase";
			this.txtBase.ReadOnly = true;
			this.txtBase.Size = new System.Drawing.Size(384, 30);
			this.txtBase.TabIndex = 30;
			// 
			// lblBase
			// 
			this.lblBase.BackColor = System.Drawing.Color.Transparent;
			this.lblBase.Location = new System.Drawing.Point(8, 104);
			this.lblBase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblBase.Name = "lblBase";
			this.lblBase.Size = new System.Drawing.Size(112, 30);
			this.lblBase.TabIndex = 29;
			this.lblBase.Text = "システム名";
			this.lblBase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRemark
			// 
			this.txtRemark.Location = new System.Drawing.Point(128, 64);
			this.txtRemark.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.ReadOnly = true;
			this.txtRemark.Size = new System.Drawing.Size(384, 30);
			this.txtRemark.TabIndex = 3;
			this.txtRemark.Enter += new System.EventHandler(this.txtRemark_Enter);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 30);
			this.label1.TabIndex = 28;
			this.label1.Text = "ライセンス先";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTrmDt
			// 
			this.txtTrmDt.Location = new System.Drawing.Point(128, 144);
			this.txtTrmDt.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.txtTrmDt.Name = "txtTrmDt";
			this.txtTrmDt.ReadOnly = true;
			this.txtTrmDt.Size = new System.Drawing.Size(144, 30);
			this.txtTrmDt.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(8, 144);
			this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 30);
			this.label5.TabIndex = 26;
			this.label5.Text = "有効期限";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnRead
			// 
			this.btnRead.Location = new System.Drawing.Point(8, 248);
			this.btnRead.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(208, 48);
			this.btnRead.TabIndex = 901;
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Visible = false;
			this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 184);
			this.lblMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(480, 56);
			this.lblMessage.TabIndex = 24;
			this.lblMessage.Text = "lblMessage";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SPInitF
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 23F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(522, 304);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnExit);
			this.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.Name = "SPInitF";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SP SET V2.0";
			this.Load += new System.EventHandler(this.SPInitF_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// In Delete and Update modes vGetData runs here, so the server round trip happens before
		/// the form is shown.
		/// </summary>
		public SPInitF()
		{
System.Windows.Forms.MessageBox.Show("SPInitF()");
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			lblCpCd.Visible = true;
			lblBrCd.Visible = true;
			lblPcCd.Visible = true;
			// Clearing also sets txtLicCd.Tag to "", the value txtLicCd_Validating compares
			// against; vReadData then overwrites whatever is stored.
			vAllTextClear();
System.Windows.Forms.MessageBox.Show("SPInitF()-1");
			// ユーザーの設定したコマンド ライン引数を CommandLine プロパティから取得します。
			string sCommand = System.Environment.CommandLine.ToUpper();
			if (sCommand.ToUpper().Contains(ArgDel2))		// 削除
			{
				RunMode = SetMode.Delete;
				this.Text = "ソフトウェア基本情報削除";
				btnRead.Text = "削　　除";
				lblMessage.Text = "このＰＣに設定されているソフト情報を削除します。\n再度、プロテクト情報を設定するまで使用できなくなります。";
				lblMessage.ForeColor = Color.Red;
				vAllReadOnly();
				txtLicCd.ReadOnly = true;
				btnRead.Visible = true;
				btnRead.Enabled = false;
				// vReadData must run first: it rebuilds txtLicCd from the stored codes, and
				// vGetData refuses an empty license code.
				vReadData();
				vGetData();
				// プロテクト情報が存在しない
				if (SPGet.gCpCd < 1)
				{
					// Environment.Exit ends the process from inside the constructor, so the form
					// never appears.
					MessageBox.Show("未導入では削除できません。", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// アプリケーションを終了します。
					System.Environment.Exit(-1);
				}
			}
			else
			{
System.Windows.Forms.MessageBox.Show("SPInitF()-2");
				RunMode = SetMode.Display;
				this.Text = "ソフトウェア基本情報設定";
				btnRead.Text = "確　　定";
				btnExit.Text = "終　了";
System.Windows.Forms.MessageBox.Show("SPInitF()-3");
				vReadData();
System.Windows.Forms.MessageBox.Show("SPInitF()-4");
				// プロテクト情報が存在しない
				if (SPGet.gCpCd < 1)
				{
					// Only Install leaves txtLicCd editable; btnRead stays disabled until vGetData
					// succeeds after the code is validated.
					RunMode = SetMode.Install;
					this.Text = "ソフトウェア基本情報設定";
					btnExit.Text = "終　了";
					lblMessage.Text = "ライセンスコードを入力して Enterキーを押してください。";
System.Windows.Forms.MessageBox.Show("SPInitF()-5");
					vAllReadOnly();
					txtLicCd.ReadOnly = false;
					btnRead.Visible = true;
					btnRead.Enabled = false;
System.Windows.Forms.MessageBox.Show("SPInitF()-6");
					txtLicCd.Focus();
				}
				else
				{
					// The stored code is read-only here; vGetData re-checks it against the server
					// right away.
					RunMode = SetMode.Update;
					btnRead.Text = "更　　新";
System.Windows.Forms.MessageBox.Show("SPInitF()-7");
					vAllReadOnly();
					txtLicCd.ReadOnly = true;
					btnRead.Visible = true;
					btnRead.Enabled = false;
System.Windows.Forms.MessageBox.Show("SPInitF()-8");
					btnRead.Focus();
					vGetData();
System.Windows.Forms.MessageBox.Show("SPInitF()-9");
				}
			}
System.Windows.Forms.MessageBox.Show("SPInitF()-10");
		}

		private void vAllTextClear()
		{
			txtLicCd.Text = "";
			txtLicCd.Tag = "";
			lblCpCd.Text = "";
			lblBrCd.Text = "";
			lblPcCd.Text = "";
			txtRemark.Text = "";
			txtTrmDt.Text = "";
			txtBase.Text = "";
			lblMessage.Text = "";
		}

		/// <summary>
		/// Only touches txtLicCd; callers set its final ReadOnly state straight afterwards.
		/// </summary>
		private void vAllReadOnly()
		{
			txtLicCd.ReadOnly = true;
		}

		/// <summary>
		/// 読　　込
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRead_Click(object sender, System.EventArgs e)
		{
			// Display has no case, so a click then does nothing; Install and Update share the same
			// write path.
			switch (RunMode)
			{
				// 新規登録
				case SetMode.Install:
					// プロテクト情報を書き込む
					vWriteSpData();
					break;
				case SetMode.Update:
					// プロテクト情報を書き込む
					vWriteSpData();
					break;
				// プロテクト削除
				case SetMode.Delete:
					//削除処理
					vDeleteData();
					break;
			}
		}

		private void btnWRITE_Click(object sender, System.EventArgs e)
		{
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// プロテクト以下の情報を分解し、表示する
		/// </summary>
		public void vReadData()
		{
System.Windows.Forms.MessageBox.Show("vReadData()-1");
			// Loads the stored record into SPGet's static fields; everything below reads from
			// them.
			SPGet.itDataGet(true);
System.Windows.Forms.MessageBox.Show("vReadData()-2");
			dCpCd = SPGet.gCpCd;
			dBrCd = SPGet.gBrCd;
			dPcCd = SPGet.gPcCd;
			dWarDt = SPGet.gWarDt;
			dTrmDt = SPGet.gTrmDt;
			dItvMt = SPGet.gItvMt;
			dApxId = SPGet.gApxId;
			dSpmId = SPGet.gSpmId;
            dRemark = SPGet.gRemark;
            dSoft = SPGet.gSoft;
            dType = SPGet.gType;
            dModel = SPGet.gModel;
            dSInsDt = SPGet.gSInsDt;
            dSTrmDt = SPGet.gSTrmDt;
            dOptCd = SPGet.gOptCd;
System.Windows.Forms.MessageBox.Show("vReadData()-3");
			// sIntToStr turns 0 into an empty label, so a missing record shows blanks.
			lblCpCd.Text = sIntToStr(SPGet.gCpCd);
			lblBrCd.Text = sIntToStr(SPGet.gBrCd);
			lblPcCd.Text = sIntToStr(SPGet.gPcCd);
			txtTrmDt.Text = sIntToDate(SPGet.gTrmDt);
			txtRemark.Text = SPGet.gRemark;
System.Windows.Forms.MessageBox.Show("vReadData()-4");
			// Rebuilds the numeric code from its three parts before encoding, e.g. 1234, 1, 2
			// gives 1234*10000 + 1*100 + 2 = 12340102; a zero company code gives an empty box.
			txtLicCd.Text = (SPGet.gCpCd == 0 ? "" : SP.SPCodec.sEncLC(SPGet.gCpCd * 10000 + SPGet.gBrCd * 100 + SPGet.gPcCd));
			// Tag mirrors the loaded text, so txtLicCd_Validating does nothing while the user
			// leaves it unchanged.
			txtLicCd.Tag = txtLicCd.Text;
System.Windows.Forms.MessageBox.Show("vReadData()-5");
			txtBase.Text = vDispSoft(dSoftIdx);
System.Windows.Forms.MessageBox.Show("vReadData()-6");
		}

		/// <summary>
		/// Maps a product code to its display name; any unknown code gives "". For 1200 the tens
		/// part of dType adds a suffix, e.g. type 23 gives 23/10 = 2, the second suffix; values of
		/// 50 and above add none.
		/// </summary>
		public static string vDispSoft(int itNo)
		{
			string vret = "";
			int vSoft = dSoft[itNo];
			switch (vSoft)
			{
				case 1100:
					vret = "整備システム";
					break;
				case 1200:
					vret = "V車検システム";
                    vSoft = dType[itNo] / 10;
                    switch (vSoft)
                    {
                        case 1:
                            vret += " フロント";
                            break;
                        case 2:
                            vret += " 検査員";
                            break;
                        case 3:
                            vret += " お客様";
                            break;
                        case 4:
                            vret += " 予約";
                            break;
                    }
					break;
				case 1300:
					vret = "レッカーシステム";
					break;
				case 2100:
					vret = "部品システム";
					break;
				case 2200:
					vret = "ガラス商システム";
					break;
				case 3100:
					vret = "ＢＰ経営マネジメントシステム";
					break;
				case 4100:
					vret = "オートリースシステム";
					break;
				default:
					vret = "";
					break;
			}
			return vret;
		}

		/// <summary>
		/// サーバーから取得する
		/// </summary>
		public void vGetData()
		{
			int[] vLanNo = new int[100];

			// The three guards stop with a message and leave btnRead disabled.
			if (txtLicCd.Text == "")
			{
				MessageBox.Show("ライセンスコードを入力してください");
				txtLicCd.Focus();
				return;
			}
			// CheckDigit refills lblCpCd from the decoded text, so the check below reads its
			// output.
			if (CheckDigit() == false)
			{
				return;
			}
			if (lblCpCd.Text == "")
			{
				MessageBox.Show("正しい値を入力してください");
				txtLicCd.Focus();
				return;
			}
			dCpCd = iStrToInt(lblCpCd.Text);
			if (dCpCd < 1)
			{
				MessageBox.Show("正しい値を入力してください");
				txtLicCd.Focus();
				return;
			}

			lblMessage.Text = "サーバーから情報を取得中です。しばらくお待ちください。";
			// Forces a repaint so the waiting message is visible during the blocking service call.
			this.Update();
			long lDecLC = SP.SPCodec.lDecLC(txtLicCd.Text);
			SPInit.jp.talsarel.cps.VersionLog req = new SPInit.jp.talsarel.cps.VersionLog();
			string SPImage = "";
			try
			{
				//ライセンスサーバーからプロテクト情報を取得する
				System.Net.ServicePointManager.Expect100Continue = false;
				// The decoded code is split back into parts, e.g. 12340102 gives 1234, 102 % 100 =
				// 1 and 2.
				SPImage = req.GetSPImage((int)(lDecLC / 10000), (int)(lDecLC / 100 % 100), (int)(lDecLC % 100));
			}
			catch (System.Exception ex)
			{
				lblMessage.Text = "サーバーから情報を取得する際にエラーが発生しました。";
				// Returning here leaves btnRead disabled, so nothing can be written after a failed
				// fetch.
				WriteLog("サーバーから情報を取得する際にエラーが発生しました。\r\n" + ex.Message + "\r\n" + ex.StackTrace);
				return;
			}

			//サーバーに登録されているハードウェア識別情報
			int srvVolumeID = 0;
			ulong[] srvMACAddress = new ulong[10];
			// Apart from filling the two outputs, decoding replaces SPGet's buffer and parsed
			// fields with the server image, which the display below and a later write use. An
			// empty image skips decoding and leaves the outputs at zero, which counts as
			// unregistered.
			DecSPImage2HWInfo(SPImage, ref srvVolumeID, ref srvMACAddress);
			//このＰＣのハードウェア識別情報
			int pcVolumeID = 0;
			ulong[] pcMACAddress = new ulong[10];
			SPGet.SpGetHWInfo(ref pcVolumeID, ref pcMACAddress);

			bool bMatch = false;
			bool bRegistered = false;
			// The license counts as registered to some machine if the server has a nonzero volume
			// ID or any nonzero MAC entry.
			if (srvVolumeID != 0)
			{
				bRegistered = true;
			}
			for (int disk = 0; disk < srvMACAddress.Length; disk++)
			{
				if (srvMACAddress[disk] != 0)
				{
					bRegistered = true;
					break;
				}
			}
			if (bRegistered)
			{
				// A match needs equal volume IDs and at least one shared MAC, skipping 0 and
				// 0xE000000000000000 on both sides. E.g. server volume 5 with MACs {A}, PC volume
				// 5 with MACs {B, A} matches; different volume IDs never match.
				if (srvVolumeID == pcVolumeID)
				{
					for (int disk = 0; disk < srvMACAddress.Length; disk++)
					{
						if (srvMACAddress[disk] == 0 || srvMACAddress[disk] == 0xE000000000000000UL)
							continue;
						for (int pc = 0; pc < pcMACAddress.Length; pc++)
						{
							if (pcMACAddress[pc] == 0 || pcMACAddress[pc] == 0xE000000000000000UL)
								continue;
							if (srvMACAddress[disk] == pcMACAddress[pc])
								bMatch = true;
						}
					}
				}
			}

			// A license with no hardware binding or one bound to this PC passes; a license bound
			// elsewhere removes the local file instead.
			if (!bRegistered || bMatch)
			{
				lblCpCd.Text = SPGet.gCpCd.ToString();
				// "{0:0#; ; }" has positive, negative and zero sections: 3 gives "03", while zero
				// or a negative value gives a single space.
				lblBrCd.Text = string.Format("{0:0#; ; }", SPGet.gBrCd);
				lblPcCd.Text = string.Format("{0:0#; ; }", SPGet.gPcCd);
				txtTrmDt.Text = sIntToDate(SPGet.gTrmDt);
				txtRemark.Text = SPGet.gRemark;
				txtBase.Text = vDispSoft(0);
				// dSoft is still vReadData's snapshot, not the image just decoded. For products
				// other than 1200, only a protection file named ATADPS.DAT, compared
				// case-insensitively, may continue.
				if (dSoft[0] != 1200)
				{
					if (string.Compare(System.IO.Path.GetFileName(Program.SPFile), "ATADPS.DAT", true) != 0)
					{
						lblMessage.Text = "エラー：この製品は複数ライセンスファイル対応しておりません。\r\n既存のライセンスを削除してから再度実行してください。";
						lblMessage.ForeColor = Color.Red;
						btnRead.Visible = false;
						btnExit.Focus();
						return;
					}
				}
			}
			else
			{
				// Reports whether the local file was actually removed; false covers both a missing
				// file and lack of permission.
				if (vDeleteLocalData() == true)
				{
					lblMessage.Text = "エラー：このライセンスは他で使用済みです。\r\nこのＰＣからライセンスを削除しました。";
				}
				else
				{
					lblMessage.Text = "エラー：このライセンスは他で使用済みです。";
				}
				lblMessage.ForeColor = Color.Red;
				btnRead.Visible = false;
				btnExit.Focus();
				return;
			}

			if (RunMode == SetMode.Install)
			{
				lblMessage.Text = "情報を取得しました。\nこの情報で間違いなければ「確定」を押してください。";
			}
			else if (RunMode == SetMode.Delete)
			{
				lblMessage.Text = "情報を取得しました。\nこの情報で間違いなければ「削除」を押してください。";
			}
			else
			{
				lblMessage.Text = "情報を取得しました。\nこの情報で間違いなければ「更新」を押してください。";
			}
			// Reached only on the success path, the single place that enables btnRead.
			btnRead.Enabled = true;
		}

		private void DecSPImage2HWInfo(string SPImage, ref int VolumeID, ref ulong[] MACAddress)
		{
			// Fills the outputs by running the image through Base64 decoding into gbDATA,
			// DeCryptData and SpParse, in that order, then reading gitVSN and glgMAC.
			if (SPImage == "") return;
			//Base64からバイナリ配列にデコード
			SPGet.gbDATA = EncDecLib.DataEncDec.DecryptToBinary(SPImage);
			//解読処理
			SPGet.DeCryptData();
			//分解処理
			SPGet.SpParse();

			//システムの製造番号を返す
			VolumeID = SPGet.gitVSN;
			// Copies exactly 10 entries, so the caller's array needs at least 10 elements.
			for (var disk = 0; disk < 10; disk++)
			{
				//MACアドレスを返す
				MACAddress[disk] = SPGet.glgMAC[disk];
			}
		}

		/// <summary>
		/// 情報表示
		/// </summary>
		private void vInfoDisp()
		{
			lblCpCd.Text = SPGet.gCpCd.ToString();
			lblBrCd.Text = SPGet.gBrCd.ToString();
			lblPcCd.Text = SPGet.gPcCd.ToString();
			txtRemark.Text = SPGet.gRemark;
			txtTrmDt.Text = sIntToDate(SPGet.gTrmDt);
			txtBase.Text = vDispSoft(0);
		}

		/// <summary>
		/// Zeroes the hardware fields in SPGet, recombines the record, encrypts the first 2468
		/// bytes and sends the result keyed by gOptCd[0,0].
		/// </summary>
		public void ClearHWInfo()
		{
			string Base64 = "";
			//ハードウェア識別情報を削除し、Base64へエンコードする
			try
			{
				//ハードウェア識別情報を削除
				SPGet.gitVSN = 0;
				//ハードウェア識別情報を削除
				for (var disk = 0; disk < 10; disk++)
				{
					//MACアドレスを消す
					SPGet.glgMAC[disk] = 0;
				}
				//ハードウェア識別部分以外を再構築する
				SPGet.SpCombine();
				//ハードウェア識別を除いた部分をコピー
				Array.Copy(SPGet.gbDATA, 0, SPGet.gbBUFF, 0, 2468);
				//暗号化処理を行う
				SPGet.EnCryptData();
				//バイナリデータをBase64へエンコードする
				Base64 = EncDecLib.DataEncDec.EncryptToString(SPGet.gbBUFF);
			}
			catch (System.Exception ex)
			{
			}
			// If building the image threw above, Base64 is still "" and that empty string is what
			// gets sent.
			try
			{
				//プロテクト情報の更新情報をサーバへ送信する
				//プロテクトID
				var pcCD     = SPGet.gOptCd[0, 0];
				//Base64のデータ配列
				var base64Str = Base64;
				//プロテクト情報の更新と情報再受信を行う
				var req          = new SPInit.jp.talsarel.cps.VersionLog();
				var strRet       = req.InitSPImage(pcCD, base64Str);
			}
			catch (System.Exception ex)
			{
				WriteLog(ex.Message);
			}
		}

		private void vWriteSpData()
		{
			// 確認
			DialogResult result;
			// Answering No returns with nothing changed and the form left open.
			result = MessageBox.Show("プロテクト情報を書き込みますか？","確定",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
			if (result == DialogResult.No)
				return;

			DateTime now = DateTime.Now;
			//今日の日付
			int ymd	= now.Year * 10000 + now.Month * 100 + now.Day;
			//プログラムインストール日付に今日の日付を設定
            SPGet.gInsDt    = ymd;
			//アクセス確認日付に今日の日付を設定
            SPGet.gAtcDt    = ymd;
			//アプリケーション起動日付に今日の日付を設定
            SPGet.gAthDt    = ymd;
            // The install, access-check and start dates are set first as yyyymmdd integers (a 7th
            // of March adds 307 to year*10000), so the combined and uploaded record carries them.
            try
            {
				//ハードウェア識別を除いた部分をもとの位置にコピー
				SPGet.SpCombine();
				//サーバーにプロテクト情報をアップロード
				UpdateSPImage();
			}
			catch (System.Exception e)
            {
                // UpdateSPImage has already logged and shown the error, so this only skips the
                // success message and exit.
                return;
            }
			MessageBox.Show("書き込みました", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			Application.Exit();
		}

		/// <summary>
		/// Encrypts the first 2468 bytes of gbDATA via gbBUFF and uploads them keyed by
		/// gOptCd[0,0]. The reply is decoded back into SPGet before SpFileWrite, so the file holds
		/// the server's returned record, hardware IDs included. An empty reply skips decoding and
		/// writes the record as it was before upload.
		/// </summary>
		public void UpdateSPImage()
		{
			string Base64 = "";
			int KozCd;
			string req_id;
			SPInit.jp.talsarel.cps.VersionLog req;
			string Ret;
			int VolumeID;
			ulong[] MACAddress;
			try
			{
				//ハードウェア識別を除いた部分をコピー
				Array.Copy(SPGet.gbDATA, 0, SPGet.gbBUFF, 0, 2468);
				//暗号化処理を行う
				SPGet.EnCryptData();

				//バイナリデータをBase64へエンコードする
				Base64 = EncDecLib.DataEncDec.EncryptToString(SPGet.gbBUFF);
				//プロテクト情報の更新情報をサーバへ送信する
				//プロテクトID
				KozCd = SPGet.gOptCd[0, 0];
				//コンピュータ名
				req_id = System.Windows.Forms.SystemInformation.ComputerName;
				//プロテクト情報の更新と情報再受信を行う
				req = new SPInit.jp.talsarel.cps.VersionLog();
				Ret = req.InitSPImage(KozCd, Base64);
				//サーバーから返されたデータを解析し、ハードウェア内容を取り出す
				//システムの製造番号を返す
				VolumeID = 0;
				//MACアドレスを返す
				MACAddress = new UInt64[10];
				DecSPImage2HWInfo(Ret, ref VolumeID, ref MACAddress);
			}
			catch (System.Exception ex)
			{
				//エラーメッセージをログ出力の情報にする。
				WriteLog("ライセンスサーバーへの情報の書き込みに失敗しました。\r\n" + ex.Message + "\r\n" + ex.StackTrace);
				//ファイルの書き込みに失敗しました
				MessageBox.Show("ライセンスサーバーへの書き込みに失敗しました。", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Rethrown so vWriteSpData stops before its success message.
				throw ex;
			}
			//ファイルへ書き込みする
			try
			{
				//サーバーから受け取ったハードウェア識別情報を含めてファイルに書き込む
            	Boolean Retb = SPGet.SpFileWrite();
			}
			catch (Exception ex)
			{
				//エラーメッセージをログ出力の情報にする。
				WriteLog("プロテクトファイルの書き込みに失敗しました。\r\n" + ex.Message + "\r\n" + ex.StackTrace);
				//ファイルの書き込みに失敗しました
				MessageBox.Show("プロテクトファイルの書き込みに失敗しました。", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// A file-write failure after a successful upload is also rethrown, with the server
				// already updated.
				throw ex;
			}
		}
		/// <summary>
		/// プロテクト情報削除モード
		/// </summary>
		public bool vDeleteLocalData()
		{
			// プロテクト情報が存在しないときは終了
			if (System.IO.File.Exists(Program.SPFile) == false)
			{
				// No protection file means nothing to remove; vGetData then shows the shorter
				// message.
				return false;
			}
			try
			{
				// Clears attributes such as read-only before deleting; access denied asks for
				// administrator rights and returns false.
				System.IO.File.SetAttributes(Program.SPFile, System.IO.FileAttributes.Normal);
			}
			catch (UnauthorizedAccessException ex)
			{
				DialogResult	result;
				result = MessageBox.Show("実行する権限がありません。\n\n\r『管理者』権限で実行してください\n\n\n", "権限エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				SPGet.WriteLog("実行する権限がありません");
				return false;
			}

			// プロテクト情報を削除する
			System.IO.File.Delete(Program.SPFile);
			// The delete above sits outside any try, so an IO error there propagates to vGetData
			// instead of returning false.
			return true;
		}

		/// <summary>
		/// Checks the code and file, asks for confirmation with No as the default button, deletes
		/// the file and then clears the server binding; it exits the application on both success
		/// and failure.
		/// </summary>
		public void vDeleteData()
		{
			if (txtLicCd.Text == "")
			{
				MessageBox.Show("未導入では削除できません" , "削除エラー" , MessageBoxButtons.OK, MessageBoxIcon.Error);
				lblCpCd.Focus();
				return;
			}
			// プロテクト情報が存在しないときは終了
			if (System.IO.File.Exists(Program.SPFile) == false)
			{
				MessageBox.Show("未導入では削除できません", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				lblCpCd.Focus();
				return;
			}
			try
			{
				System.IO.File.SetAttributes(Program.SPFile, System.IO.FileAttributes.Normal);
			}
			catch (UnauthorizedAccessException ex)
			{
				DialogResult	result;
				result = MessageBox.Show("実行する権限がありません。\n\n\r『管理者』権限で実行してください\n\n\n", "権限エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				SPGet.WriteLog("実行する権限がありません");
				return;
			}

			DialogResult	r;
			r = MessageBox.Show("\n導入済みプロテクタ情報を削除しますか？\n\n\n※再度、設定するまでアプリケーションが使用できなくなります！！\n\n", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
			if (r != DialogResult.Yes)
			{
				lblCpCd.Focus();
				return;
			}

			try
			{
				// プロテクト情報を削除する
				System.IO.File.Delete(Program.SPFile);
				// Runs only after the local delete succeeded; a failed delete jumps to the catch
				// and skips clearing the server record.
				ClearHWInfo();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("プロテクタ情報を削除に失敗しました\n\n\r" + ex.Message,"", MessageBoxButtons.OK, MessageBoxIcon.Error);
				SPGet.WriteLog(ex.Message);
				Application.Exit();
			}

			Application.Exit();
		}

		/// <summary>
		/// 編集中にキー押し下げ処理を行う
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// With KeyPreview set, Enter moves focus like Tab (Shift+Enter backwards); leaving
			// txtLicCd raises its Validating event, which starts the lookup.
			if (e.KeyCode == Keys.Return)
			{
				bool bForward = (e.Modifiers != Keys.Shift);
				this.ProcessTabKey (bForward);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Next)
			{
				// PageDown
				dSoftIdx++;
				// Paging only changes which entry txtBase shows; the index stays within 0..9.
				if (dSoftIdx > 9)
					dSoftIdx = 9;
				txtBase.Text = vDispSoft(dSoftIdx);
				btnExit.Focus();
			}
			else if (e.KeyCode == Keys.Prior)
			{
				// PageUp
				dSoftIdx--;
				if (dSoftIdx < 0)
					dSoftIdx = 0;
				txtBase.Text = vDispSoft(dSoftIdx);
				btnExit.Focus();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				btnExit_Click(sender, null);
			}
		}

		/// <summary>
		/// キー押し下げ処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnKeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Swallows the Enter and Esc characters so they don't reach the focused text box after
			// OnKeyDown handled the keys.
			if (e.KeyChar == (char)Keys.Return || e.KeyChar == (char)Keys.Escape)
				e.Handled = true;
		}

		private void txtRemark_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// チェック
		/// </summary>
		/// <returns></returns>
		private bool CheckDigit()
		{
			// A decoded value below 1 counts as invalid: every derived field is cleared and false
			// returned.
			long vLic = SP.SPCodec.lDecLC(txtLicCd.Text);
			if (vLic < 1)
			{
				lblCpCd.Text = "";
				lblBrCd.Text = "";
				lblPcCd.Text = "";
				txtTrmDt.Text = "";
				txtBase.Text = "";
				txtRemark.Text = "";
				MessageBox.Show("正しい値を入力してください");
				return false;
			}
			// E.g. 12340102 shows as "1234", "01" and "02".
			lblCpCd.Text = (vLic / 10000).ToString();
			lblBrCd.Text = string.Format("{0:0#; ; }", vLic / 100 % 100);
			lblPcCd.Text = string.Format("{0:0#; ; }", vLic % 100);

			return true;
		}

		/// <summary>
		/// 文字列を整数値に変換
		/// </summary>
		/// <param name="sParam">任意の文字列</param>
		/// <returns>変換値　（変換できない文字列は0）</returns>
		private int iStrToInt(string sParam)
		{
			int iRet = 0;
			// Strips '/', ',' and '-' before parsing, so "1,234" gives 1234 and "-5" gives 5;
			// anything unparsable gives 0.
			string dParam = sParam.Replace("/", "").Replace(",", "").Replace("-", "");
			try
			{
				iRet = Convert.ToInt32(dParam);
			}
			catch { }

			return iRet;
		}

		/// <summary>
		/// 内容が０なら空文字列に変換
		/// </summary>
		/// <param name="iNum"></param>
		/// <returns></returns>
		private string sIntToStr(int iNum)
		{
			// Zero maps to an empty string, anything else to its plain decimal text.
			string sRetVal = "";
			// パラメータが0でなければstr値を返す
			if (iNum != 0)
				sRetVal = iNum.ToString();
			return sRetVal;
		}
		/// <summary>
		/// Formats yyyymmdd as yyyy/mm/dd for values from 19000001 to 99991231; month and day are
		/// not checked, so 19001399 gives "1900/13/99", and out-of-range values give "".
		/// </summary>
		public static string sIntToDate(int iDt)
		{
			string sRetVal = "";

			// パラメータが有り得ない値だったら、空文字列を返す
			if (iDt > 19000000 && iDt < 99991232)
			{
				int iYear  = iDt / 10000;
				int iDd    = iDt % 100;
				int iMonth = (iDt % 10000) / 100;
				sRetVal = iYear.ToString("0000") + "/" + iMonth.ToString("00") + "/" + iDd.ToString("00");
			}
			return sRetVal;
		}
		/// <summary>
		/// Appends a line stamped in "u" format to SPInit.LOG in the startup folder; any failure is
		/// ignored.
		/// </summary>
		public static void WriteLog(string Text)
		{
			try
			{
				System.IO.StreamWriter sw = new System.IO.StreamWriter(
				Application.StartupPath + "\\SPInit.LOG", true);
				sw.Write("***** " + DateTime.Now.ToString("u")+":" + Text + "\r\n");
				sw.Flush();
				sw.Close();
			}
			catch
			{}
		}

		/// <summary>
		/// 検証
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtLicCd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Acts only when the text differs from Tag, the last loaded or accepted code; an empty
			// box passes. Setting Cancel keeps focus in the box.
			if (txtLicCd.Text != txtLicCd.Tag.ToString())
			{
				if (txtLicCd.Text == "")
					return;
				if (CheckDigit() == false)
				{
					e.Cancel = true;
					return;
				}
				for (int i = 0; i < Program.m_license.LicenseList.Count; i++)
				{
					dsLicense.LicenseListRow r = Program.m_license.LicenseList[i];
					// Rejects a code already in the installed license list, compared trimmed and
					// case-insensitively.
					if (String.Compare(r.license_code.Trim(), txtLicCd.Text.Trim(), true) == 0)
					{
						MessageBox.Show("入力されたライセンスコードはすでに導入されています。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}
				}
				// Tag is updated before vGetData, so leaving the box again does not refetch even
				// if that fetch failed.
				txtLicCd.Tag = txtLicCd.Text;
				btnRead.Visible = true;
				btnRead.Focus();
				vGetData();
			}
		}

		/// <summary>
		/// フォーム読み込み
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SPInitF_Load(object sender, System.EventArgs e)
		{
			// バージョン情報をタイトルバーに表示する
			this.Text = this.Text + "  Version " + Application.ProductVersion;
		}
	}
}
