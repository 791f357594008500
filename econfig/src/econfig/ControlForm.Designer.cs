namespace econfig
{
	partial class ControlForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tblPara = new System.Windows.Forms.TableLayoutPanel();
			this.label18 = new System.Windows.Forms.Label();
			this.lblRPM = new System.Windows.Forms.Label();
			this.lblDegree = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lblAbsolute = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.rdoRelative = new System.Windows.Forms.RadioButton();
			this.lblControlState = new System.Windows.Forms.Label();
			this.rdoControlState = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.rdoAbsolute = new System.Windows.Forms.RadioButton();
			this.rdoCurrent = new System.Windows.Forms.RadioButton();
			this.rdoTemperature = new System.Windows.Forms.RadioButton();
			this.rdoMotorOut = new System.Windows.Forms.RadioButton();
			this.label12 = new System.Windows.Forms.Label();
			this.lblCurrent = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblTemperature = new System.Windows.Forms.Label();
			this.lblMotorOut = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.lblRelative = new System.Windows.Forms.Label();
			this.btnGetAll = new System.Windows.Forms.Button();
			this.numCtrlDigital = new System.Windows.Forms.NumericUpDown();
			this.btnMotorDisable = new System.Windows.Forms.Button();
			this.txtCtrlValue = new System.Windows.Forms.TextBox();
			this.grpCtrl = new System.Windows.Forms.GroupBox();
			this.btnCtrlUpdate = new System.Windows.Forms.Button();
			this.lblCtrlPeriod = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblCtrlUnit = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.numEncoder = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.grpSpec = new System.Windows.Forms.GroupBox();
			this.grpPara = new System.Windows.Forms.GroupBox();
			this.lblReplyPeriod = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.chkReplyStart = new System.Windows.Forms.CheckBox();
			this.btnMotorFree = new System.Windows.Forms.Button();
			this.btnMotorBrake = new System.Windows.Forms.Button();
			this.grpStop = new System.Windows.Forms.GroupBox();
			this.tblPara.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCtrlDigital)).BeginInit();
			this.grpCtrl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEncoder)).BeginInit();
			this.grpSpec.SuspendLayout();
			this.grpPara.SuspendLayout();
			this.grpStop.SuspendLayout();
			this.SuspendLayout();
			// 
			// tblPara
			// 
			this.tblPara.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
			this.tblPara.ColumnCount = 3;
			this.tblPara.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.tblPara.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tblPara.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblPara.Controls.Add(this.label18, 2, 6);
			this.tblPara.Controls.Add(this.lblRPM, 1, 8);
			this.tblPara.Controls.Add(this.lblDegree, 1, 6);
			this.tblPara.Controls.Add(this.label13, 2, 7);
			this.tblPara.Controls.Add(this.lblAbsolute, 1, 5);
			this.tblPara.Controls.Add(this.label8, 2, 1);
			this.tblPara.Controls.Add(this.label14, 2, 5);
			this.tblPara.Controls.Add(this.rdoRelative, 0, 7);
			this.tblPara.Controls.Add(this.lblControlState, 1, 1);
			this.tblPara.Controls.Add(this.rdoControlState, 0, 1);
			this.tblPara.Controls.Add(this.label4, 1, 0);
			this.tblPara.Controls.Add(this.label6, 0, 0);
			this.tblPara.Controls.Add(this.label7, 2, 0);
			this.tblPara.Controls.Add(this.rdoAbsolute, 0, 5);
			this.tblPara.Controls.Add(this.rdoCurrent, 0, 4);
			this.tblPara.Controls.Add(this.rdoTemperature, 0, 3);
			this.tblPara.Controls.Add(this.rdoMotorOut, 0, 2);
			this.tblPara.Controls.Add(this.label12, 2, 4);
			this.tblPara.Controls.Add(this.lblCurrent, 1, 4);
			this.tblPara.Controls.Add(this.label11, 2, 3);
			this.tblPara.Controls.Add(this.lblTemperature, 1, 3);
			this.tblPara.Controls.Add(this.lblMotorOut, 1, 2);
			this.tblPara.Controls.Add(this.label2, 2, 2);
			this.tblPara.Controls.Add(this.label16, 2, 8);
			this.tblPara.Controls.Add(this.lblRelative, 1, 7);
			this.tblPara.Location = new System.Drawing.Point(6, 18);
			this.tblPara.Name = "tblPara";
			this.tblPara.RowCount = 9;
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tblPara.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tblPara.Size = new System.Drawing.Size(260, 224);
			this.tblPara.TabIndex = 7;
			// 
			// label18
			// 
			this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label18.Location = new System.Drawing.Point(197, 154);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(58, 20);
			this.label18.TabIndex = 100;
			this.label18.Text = "[°]";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRPM
			// 
			this.lblRPM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRPM.Location = new System.Drawing.Point(95, 198);
			this.lblRPM.Name = "lblRPM";
			this.lblRPM.Size = new System.Drawing.Size(94, 24);
			this.lblRPM.TabIndex = 100;
			this.lblRPM.Text = "0";
			this.lblRPM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDegree
			// 
			this.lblDegree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDegree.Location = new System.Drawing.Point(95, 154);
			this.lblDegree.Name = "lblDegree";
			this.lblDegree.Size = new System.Drawing.Size(94, 20);
			this.lblDegree.TabIndex = 100;
			this.lblDegree.Text = "0";
			this.lblDegree.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label13.Location = new System.Drawing.Point(197, 176);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(58, 20);
			this.label13.TabIndex = 100;
			this.label13.Text = "[パルス数]";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAbsolute
			// 
			this.lblAbsolute.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAbsolute.Location = new System.Drawing.Point(95, 132);
			this.lblAbsolute.Name = "lblAbsolute";
			this.lblAbsolute.Size = new System.Drawing.Size(94, 20);
			this.lblAbsolute.TabIndex = 100;
			this.lblAbsolute.Text = "0";
			this.lblAbsolute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label8.Location = new System.Drawing.Point(197, 28);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(58, 24);
			this.label8.TabIndex = 100;
			this.label8.Text = "-";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label14.Location = new System.Drawing.Point(197, 132);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(58, 20);
			this.label14.TabIndex = 100;
			this.label14.Text = "[パルス数]";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rdoRelative
			// 
			this.rdoRelative.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdoRelative.Location = new System.Drawing.Point(2, 176);
			this.rdoRelative.Margin = new System.Windows.Forms.Padding(0);
			this.rdoRelative.Name = "rdoRelative";
			this.rdoRelative.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.tblPara.SetRowSpan(this.rdoRelative, 2);
			this.rdoRelative.Size = new System.Drawing.Size(88, 46);
			this.rdoRelative.TabIndex = 12;
			this.rdoRelative.Text = "回転速度";
			this.rdoRelative.UseVisualStyleBackColor = true;
			// 
			// lblControlState
			// 
			this.lblControlState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblControlState.Location = new System.Drawing.Point(95, 28);
			this.lblControlState.Name = "lblControlState";
			this.lblControlState.Size = new System.Drawing.Size(94, 24);
			this.lblControlState.TabIndex = 100;
			this.lblControlState.Text = "モータディセーブル";
			this.lblControlState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rdoControlState
			// 
			this.rdoControlState.AutoSize = true;
			this.rdoControlState.Checked = true;
			this.rdoControlState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdoControlState.Location = new System.Drawing.Point(5, 28);
			this.rdoControlState.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.rdoControlState.Name = "rdoControlState";
			this.rdoControlState.Size = new System.Drawing.Size(85, 24);
			this.rdoControlState.TabIndex = 7;
			this.rdoControlState.TabStop = true;
			this.rdoControlState.Text = "制御状態";
			this.rdoControlState.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label4.Location = new System.Drawing.Point(92, 2);
			this.label4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 21);
			this.label4.TabIndex = 100;
			this.label4.Text = "値";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label6
			// 
			this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label6.Location = new System.Drawing.Point(2, 2);
			this.label6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 21);
			this.label6.TabIndex = 100;
			this.label6.Text = "項目";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label7
			// 
			this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label7.Location = new System.Drawing.Point(194, 2);
			this.label7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 21);
			this.label7.TabIndex = 100;
			this.label7.Text = "単位";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// rdoAbsolute
			// 
			this.rdoAbsolute.AutoSize = true;
			this.rdoAbsolute.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdoAbsolute.Location = new System.Drawing.Point(2, 132);
			this.rdoAbsolute.Margin = new System.Windows.Forms.Padding(0);
			this.rdoAbsolute.Name = "rdoAbsolute";
			this.rdoAbsolute.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.tblPara.SetRowSpan(this.rdoAbsolute, 2);
			this.rdoAbsolute.Size = new System.Drawing.Size(88, 42);
			this.rdoAbsolute.TabIndex = 11;
			this.rdoAbsolute.Text = "現在位置";
			this.rdoAbsolute.UseVisualStyleBackColor = true;
			// 
			// rdoCurrent
			// 
			this.rdoCurrent.AutoSize = true;
			this.rdoCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdoCurrent.Location = new System.Drawing.Point(5, 106);
			this.rdoCurrent.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.rdoCurrent.Name = "rdoCurrent";
			this.rdoCurrent.Size = new System.Drawing.Size(85, 24);
			this.rdoCurrent.TabIndex = 10;
			this.rdoCurrent.Text = "電流センサ";
			this.rdoCurrent.UseVisualStyleBackColor = true;
			// 
			// rdoTemperature
			// 
			this.rdoTemperature.AutoSize = true;
			this.rdoTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdoTemperature.Location = new System.Drawing.Point(5, 80);
			this.rdoTemperature.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.rdoTemperature.Name = "rdoTemperature";
			this.rdoTemperature.Size = new System.Drawing.Size(85, 24);
			this.rdoTemperature.TabIndex = 9;
			this.rdoTemperature.Text = "温度センサ";
			this.rdoTemperature.UseVisualStyleBackColor = true;
			// 
			// rdoMotorOut
			// 
			this.rdoMotorOut.AutoSize = true;
			this.rdoMotorOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rdoMotorOut.Location = new System.Drawing.Point(5, 54);
			this.rdoMotorOut.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.rdoMotorOut.Name = "rdoMotorOut";
			this.rdoMotorOut.Size = new System.Drawing.Size(85, 24);
			this.rdoMotorOut.TabIndex = 8;
			this.rdoMotorOut.Text = "モータ出力";
			this.rdoMotorOut.UseVisualStyleBackColor = true;
			// 
			// label12
			// 
			this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label12.Location = new System.Drawing.Point(197, 106);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(58, 24);
			this.label12.TabIndex = 100;
			this.label12.Text = "[A]";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCurrent
			// 
			this.lblCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCurrent.Location = new System.Drawing.Point(95, 106);
			this.lblCurrent.Name = "lblCurrent";
			this.lblCurrent.Size = new System.Drawing.Size(94, 24);
			this.lblCurrent.TabIndex = 100;
			this.lblCurrent.Text = "0.00";
			this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label11.Location = new System.Drawing.Point(197, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(58, 24);
			this.label11.TabIndex = 100;
			this.label11.Text = "[℃]";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTemperature
			// 
			this.lblTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTemperature.Location = new System.Drawing.Point(95, 80);
			this.lblTemperature.Name = "lblTemperature";
			this.lblTemperature.Size = new System.Drawing.Size(94, 24);
			this.lblTemperature.TabIndex = 100;
			this.lblTemperature.Text = "0.0";
			this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMotorOut
			// 
			this.lblMotorOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMotorOut.Location = new System.Drawing.Point(95, 54);
			this.lblMotorOut.Name = "lblMotorOut";
			this.lblMotorOut.Size = new System.Drawing.Size(94, 24);
			this.lblMotorOut.TabIndex = 100;
			this.lblMotorOut.Text = "0";
			this.lblMotorOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Location = new System.Drawing.Point(197, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 24);
			this.label2.TabIndex = 100;
			this.label2.Text = "[%]";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label16.Location = new System.Drawing.Point(197, 198);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(58, 24);
			this.label16.TabIndex = 100;
			this.label16.Text = "[rpm]";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRelative
			// 
			this.lblRelative.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRelative.Location = new System.Drawing.Point(95, 176);
			this.lblRelative.Name = "lblRelative";
			this.lblRelative.Size = new System.Drawing.Size(94, 20);
			this.lblRelative.TabIndex = 100;
			this.lblRelative.Text = "0";
			this.lblRelative.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnGetAll
			// 
			this.btnGetAll.Location = new System.Drawing.Point(6, 248);
			this.btnGetAll.Name = "btnGetAll";
			this.btnGetAll.Size = new System.Drawing.Size(260, 20);
			this.btnGetAll.TabIndex = 13;
			this.btnGetAll.Text = "全項目更新";
			this.btnGetAll.UseVisualStyleBackColor = true;
			this.btnGetAll.Click += new System.EventHandler(this.btnGetAll_Click);
			// 
			// numCtrlDigital
			// 
			this.numCtrlDigital.Location = new System.Drawing.Point(94, 86);
			this.numCtrlDigital.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numCtrlDigital.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
			this.numCtrlDigital.Name = "numCtrlDigital";
			this.numCtrlDigital.Size = new System.Drawing.Size(100, 19);
			this.numCtrlDigital.TabIndex = 2;
			this.numCtrlDigital.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numCtrlDigital.ValueChanged += new System.EventHandler(this.numCtrlDigital_ValueChanged);
			this.numCtrlDigital.Validated += new System.EventHandler(this.numCtrlDigital_Validated);
			this.numCtrlDigital.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numCtrlDigital_KeyPress);
			// 
			// btnMotorDisable
			// 
			this.btnMotorDisable.Location = new System.Drawing.Point(6, 18);
			this.btnMotorDisable.Name = "btnMotorDisable";
			this.btnMotorDisable.Size = new System.Drawing.Size(260, 20);
			this.btnMotorDisable.TabIndex = 4;
			this.btnMotorDisable.Text = "モータディセーブル";
			this.btnMotorDisable.UseVisualStyleBackColor = true;
			this.btnMotorDisable.Click += new System.EventHandler(this.btnMotorDisable_Click);
			// 
			// txtCtrlValue
			// 
			this.txtCtrlValue.Location = new System.Drawing.Point(94, 60);
			this.txtCtrlValue.Name = "txtCtrlValue";
			this.txtCtrlValue.ReadOnly = true;
			this.txtCtrlValue.Size = new System.Drawing.Size(100, 19);
			this.txtCtrlValue.TabIndex = 0;
			this.txtCtrlValue.TabStop = false;
			this.txtCtrlValue.Text = "0";
			this.txtCtrlValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// grpCtrl
			// 
			this.grpCtrl.Controls.Add(this.btnCtrlUpdate);
			this.grpCtrl.Controls.Add(this.lblCtrlPeriod);
			this.grpCtrl.Controls.Add(this.label10);
			this.grpCtrl.Controls.Add(this.label9);
			this.grpCtrl.Controls.Add(this.lblCtrlUnit);
			this.grpCtrl.Controls.Add(this.label3);
			this.grpCtrl.Controls.Add(this.numCtrlDigital);
			this.grpCtrl.Controls.Add(this.txtCtrlValue);
			this.grpCtrl.Location = new System.Drawing.Point(12, 78);
			this.grpCtrl.Name = "grpCtrl";
			this.grpCtrl.Size = new System.Drawing.Size(272, 142);
			this.grpCtrl.TabIndex = 2;
			this.grpCtrl.TabStop = false;
			this.grpCtrl.Text = "モータ制御";
			// 
			// btnCtrlUpdate
			// 
			this.btnCtrlUpdate.Location = new System.Drawing.Point(6, 111);
			this.btnCtrlUpdate.Name = "btnCtrlUpdate";
			this.btnCtrlUpdate.Size = new System.Drawing.Size(260, 20);
			this.btnCtrlUpdate.TabIndex = 3;
			this.btnCtrlUpdate.Text = "制御値適用";
			this.btnCtrlUpdate.UseVisualStyleBackColor = true;
			this.btnCtrlUpdate.Click += new System.EventHandler(this.btnCtrlUpdate_Click);
			// 
			// lblCtrlPeriod
			// 
			this.lblCtrlPeriod.AutoSize = true;
			this.lblCtrlPeriod.Location = new System.Drawing.Point(94, 25);
			this.lblCtrlPeriod.Name = "lblCtrlPeriod";
			this.lblCtrlPeriod.Size = new System.Drawing.Size(38, 12);
			this.lblCtrlPeriod.TabIndex = 100;
			this.lblCtrlPeriod.Text = "0 [ms]";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 25);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 12);
			this.label10.TabIndex = 100;
			this.label10.Text = "制御周期：";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(200, 88);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(63, 12);
			this.label9.TabIndex = 100;
			this.label9.Text = "[デジタル値]";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCtrlUnit
			// 
			this.lblCtrlUnit.AutoSize = true;
			this.lblCtrlUnit.Location = new System.Drawing.Point(200, 63);
			this.lblCtrlUnit.Name = "lblCtrlUnit";
			this.lblCtrlUnit.Size = new System.Drawing.Size(54, 12);
			this.lblCtrlUnit.TabIndex = 100;
			this.lblCtrlUnit.Text = "[パルス数]";
			this.lblCtrlUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 12);
			this.label3.TabIndex = 100;
			this.label3.Text = "制御値：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(229, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 12);
			this.label5.TabIndex = 86;
			this.label5.Text = "[ppr]";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numEncoder
			// 
			this.numEncoder.Location = new System.Drawing.Point(123, 24);
			this.numEncoder.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numEncoder.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numEncoder.Name = "numEncoder";
			this.numEncoder.Size = new System.Drawing.Size(100, 19);
			this.numEncoder.TabIndex = 1;
			this.numEncoder.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numEncoder.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(17, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 12);
			this.label1.TabIndex = 100;
			this.label1.Text = "エンコーダ分解能：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpSpec
			// 
			this.grpSpec.Controls.Add(this.numEncoder);
			this.grpSpec.Controls.Add(this.label1);
			this.grpSpec.Controls.Add(this.label5);
			this.grpSpec.Location = new System.Drawing.Point(12, 12);
			this.grpSpec.Name = "grpSpec";
			this.grpSpec.Size = new System.Drawing.Size(272, 60);
			this.grpSpec.TabIndex = 1;
			this.grpSpec.TabStop = false;
			this.grpSpec.Text = "モータ仕様";
			// 
			// grpPara
			// 
			this.grpPara.Controls.Add(this.lblReplyPeriod);
			this.grpPara.Controls.Add(this.label15);
			this.grpPara.Controls.Add(this.tblPara);
			this.grpPara.Controls.Add(this.chkReplyStart);
			this.grpPara.Controls.Add(this.btnGetAll);
			this.grpPara.Location = new System.Drawing.Point(289, 12);
			this.grpPara.Name = "grpPara";
			this.grpPara.Size = new System.Drawing.Size(272, 325);
			this.grpPara.TabIndex = 7;
			this.grpPara.TabStop = false;
			this.grpPara.Text = "制御パラメータ";
			// 
			// lblReplyPeriod
			// 
			this.lblReplyPeriod.AutoSize = true;
			this.lblReplyPeriod.Location = new System.Drawing.Point(101, 284);
			this.lblReplyPeriod.Name = "lblReplyPeriod";
			this.lblReplyPeriod.Size = new System.Drawing.Size(38, 12);
			this.lblReplyPeriod.TabIndex = 100;
			this.lblReplyPeriod.Text = "0 [ms]";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(6, 284);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(83, 12);
			this.label15.TabIndex = 100;
			this.label15.Text = "定期応答周期：";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkReplyStart
			// 
			this.chkReplyStart.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkReplyStart.Location = new System.Drawing.Point(6, 299);
			this.chkReplyStart.Name = "chkReplyStart";
			this.chkReplyStart.Size = new System.Drawing.Size(260, 20);
			this.chkReplyStart.TabIndex = 14;
			this.chkReplyStart.Text = "定期応答開始";
			this.chkReplyStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkReplyStart.UseVisualStyleBackColor = true;
			this.chkReplyStart.Click += new System.EventHandler(this.chkReplyStart_Click);
			// 
			// btnMotorFree
			// 
			this.btnMotorFree.Location = new System.Drawing.Point(6, 51);
			this.btnMotorFree.Name = "btnMotorFree";
			this.btnMotorFree.Size = new System.Drawing.Size(260, 20);
			this.btnMotorFree.TabIndex = 5;
			this.btnMotorFree.Text = "モータフリー";
			this.btnMotorFree.UseVisualStyleBackColor = true;
			this.btnMotorFree.Click += new System.EventHandler(this.btnMotorFree_Click);
			// 
			// btnMotorBrake
			// 
			this.btnMotorBrake.Location = new System.Drawing.Point(6, 85);
			this.btnMotorBrake.Name = "btnMotorBrake";
			this.btnMotorBrake.Size = new System.Drawing.Size(260, 20);
			this.btnMotorBrake.TabIndex = 6;
			this.btnMotorBrake.Text = "モータブレーキ";
			this.btnMotorBrake.UseVisualStyleBackColor = true;
			this.btnMotorBrake.Click += new System.EventHandler(this.btnMotorBrake_Click);
			// 
			// grpStop
			// 
			this.grpStop.Controls.Add(this.btnMotorBrake);
			this.grpStop.Controls.Add(this.btnMotorDisable);
			this.grpStop.Controls.Add(this.btnMotorFree);
			this.grpStop.Location = new System.Drawing.Point(12, 226);
			this.grpStop.Name = "grpStop";
			this.grpStop.Size = new System.Drawing.Size(272, 111);
			this.grpStop.TabIndex = 4;
			this.grpStop.TabStop = false;
			this.grpStop.Text = "モータ停止";
			// 
			// ControlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(572, 349);
			this.Controls.Add(this.grpStop);
			this.Controls.Add(this.grpSpec);
			this.Controls.Add(this.grpPara);
			this.Controls.Add(this.grpCtrl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ControlForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "制御";
			this.tblPara.ResumeLayout(false);
			this.tblPara.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCtrlDigital)).EndInit();
			this.grpCtrl.ResumeLayout(false);
			this.grpCtrl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEncoder)).EndInit();
			this.grpSpec.ResumeLayout(false);
			this.grpSpec.PerformLayout();
			this.grpPara.ResumeLayout(false);
			this.grpPara.PerformLayout();
			this.grpStop.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tblPara;
		private System.Windows.Forms.TextBox txtCtrlValue;
		private System.Windows.Forms.CheckBox chkReplyStart;
		private System.Windows.Forms.NumericUpDown numCtrlDigital;
		private System.Windows.Forms.NumericUpDown numEncoder;
		private System.Windows.Forms.Button btnMotorDisable;
		private System.Windows.Forms.Button btnGetAll;
		private System.Windows.Forms.GroupBox grpCtrl;
		private System.Windows.Forms.GroupBox grpSpec;
		private System.Windows.Forms.GroupBox grpPara;
		private System.Windows.Forms.RadioButton rdoMotorOut;
		private System.Windows.Forms.RadioButton rdoTemperature;
		private System.Windows.Forms.RadioButton rdoCurrent;
		private System.Windows.Forms.RadioButton rdoRelative;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lblMotorOut;
		private System.Windows.Forms.Label lblTemperature;
		private System.Windows.Forms.Label lblCurrent;
		private System.Windows.Forms.Label lblCtrlPeriod;
		private System.Windows.Forms.Label lblReplyPeriod;
		private System.Windows.Forms.Label lblCtrlUnit;
		private System.Windows.Forms.Button btnCtrlUpdate;
		private System.Windows.Forms.Button btnMotorFree;
		private System.Windows.Forms.Button btnMotorBrake;
		private System.Windows.Forms.GroupBox grpStop;
		private System.Windows.Forms.RadioButton rdoControlState;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lblAbsolute;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.RadioButton rdoAbsolute;
		private System.Windows.Forms.Label lblRelative;
		private System.Windows.Forms.Label lblControlState;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label lblRPM;
		private System.Windows.Forms.Label lblDegree;
	}
}
