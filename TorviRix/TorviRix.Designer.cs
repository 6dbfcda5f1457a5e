namespace TorviRix
{
    partial class TorviRix
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraScheduler.TimeRuler timeRuler1 = new DevExpress.XtraScheduler.TimeRuler();
            DevExpress.XtraScheduler.TimeRuler timeRuler2 = new DevExpress.XtraScheduler.TimeRuler();
            this.tabControlScheduler = new DevExpress.XtraTab.XtraTabControl();
            this.tabWelcome = new DevExpress.XtraTab.XtraTabPage();
            this.btnRemoveSchedule = new DevExpress.XtraEditors.SimpleButton();
            this.lblNextRunTimeValue = new DevExpress.XtraEditors.LabelControl();
            this.lblNextRunTime = new DevExpress.XtraEditors.LabelControl();
            this.btnWelcomeNext = new DevExpress.XtraEditors.SimpleButton();
            this.lblCurrentRecurrence = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSchedulerExplanation = new DevExpress.XtraEditors.LabelControl();
            this.lblWelcome = new DevExpress.XtraEditors.LabelControl();
            this.tabFirst = new DevExpress.XtraTab.XtraTabPage();
            this.btnFirstBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnFirstNext = new DevExpress.XtraEditors.SimpleButton();
            this.radioEvents = new DevExpress.XtraEditors.RadioGroup();
            this.lblFirstDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblFirst = new DevExpress.XtraEditors.LabelControl();
            this.tabTimeplan1 = new DevExpress.XtraTab.XtraTabPage();
            this.btnTimeplan1Back = new DevExpress.XtraEditors.SimpleButton();
            this.btnTimeplan1Next = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupTimeplan = new DevExpress.XtraEditors.RadioGroup();
            this.lblSecondDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblSecond = new DevExpress.XtraEditors.LabelControl();
            this.tabPageTimeplan2 = new DevExpress.XtraTab.XtraTabPage();
            this.btnTimeplan2Back = new DevExpress.XtraEditors.SimpleButton();
            this.btnTimeplan2Next = new DevExpress.XtraEditors.SimpleButton();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.timeEdit1 = new DevExpress.XtraEditors.TimeEdit();
            this.monthlyRecurrenceControl1 = new DevExpress.XtraScheduler.UI.MonthlyRecurrenceControl();
            this.lblThirdDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblThird = new DevExpress.XtraEditors.LabelControl();
            this.dailyRecurrenceControl1 = new DevExpress.XtraScheduler.UI.DailyRecurrenceControl();
            this.weeklyRecurrenceControl1 = new DevExpress.XtraScheduler.UI.WeeklyRecurrenceControl();
            this.tabFinish = new DevExpress.XtraTab.XtraTabPage();
            this.cmbBoxPriority = new System.Windows.Forms.ComboBox();
            this.lblPriority = new DevExpress.XtraEditors.LabelControl();
            this.checkStartOnBatteries = new DevExpress.XtraEditors.CheckEdit();
            this.lblFinishedDescription = new DevExpress.XtraEditors.LabelControl();
            this.btnCreateSchedule = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
            this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlScheduler)).BeginInit();
            this.tabControlScheduler.SuspendLayout();
            this.tabWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabFirst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioEvents.Properties)).BeginInit();
            this.tabTimeplan1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTimeplan.Properties)).BeginInit();
            this.tabPageTimeplan2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit1.Properties)).BeginInit();
            this.tabFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkStartOnBatteries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlScheduler
            // 
            this.tabControlScheduler.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlScheduler.Location = new System.Drawing.Point(0, 0);
            this.tabControlScheduler.Name = "tabControlScheduler";
            this.tabControlScheduler.SelectedTabPage = this.tabWelcome;
            this.tabControlScheduler.Size = new System.Drawing.Size(699, 236);
            this.tabControlScheduler.TabIndex = 0;
            this.tabControlScheduler.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabWelcome,
            this.tabFirst,
            this.tabTimeplan1,
            this.tabPageTimeplan2,
            this.tabFinish});
            this.tabControlScheduler.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControlScheduler_SelectedPageChanged);
            // 
            // tabWelcome
            // 
            this.tabWelcome.Controls.Add(this.btnRemoveSchedule);
            this.tabWelcome.Controls.Add(this.lblNextRunTimeValue);
            this.tabWelcome.Controls.Add(this.lblNextRunTime);
            this.tabWelcome.Controls.Add(this.btnWelcomeNext);
            this.tabWelcome.Controls.Add(this.lblCurrentRecurrence);
            this.tabWelcome.Controls.Add(this.pictureBox1);
            this.tabWelcome.Controls.Add(this.lblSchedulerExplanation);
            this.tabWelcome.Controls.Add(this.lblWelcome);
            this.tabWelcome.Name = "tabWelcome";
            this.tabWelcome.Size = new System.Drawing.Size(690, 205);
            this.tabWelcome.Text = "tabWelcome";
            // 
            // btnRemoveSchedule
            // 
            this.btnRemoveSchedule.Enabled = false;
            this.btnRemoveSchedule.Image = global::TorviRix.Properties.Resources.no_small_red;
            this.btnRemoveSchedule.Location = new System.Drawing.Point(33, 171);
            this.btnRemoveSchedule.Name = "btnRemoveSchedule";
            this.btnRemoveSchedule.Size = new System.Drawing.Size(173, 23);
            this.btnRemoveSchedule.TabIndex = 7;
            this.btnRemoveSchedule.Text = "Remove cleaning Job";
            this.btnRemoveSchedule.Click += new System.EventHandler(this.btnRemoveSchedule_Click);
            // 
            // lblNextRunTimeValue
            // 
            this.lblNextRunTimeValue.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNextRunTimeValue.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.lblNextRunTimeValue.Appearance.Options.UseFont = true;
            this.lblNextRunTimeValue.Appearance.Options.UseForeColor = true;
            this.lblNextRunTimeValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNextRunTimeValue.Location = new System.Drawing.Point(34, 137);
            this.lblNextRunTimeValue.Name = "lblNextRunTimeValue";
            this.lblNextRunTimeValue.Size = new System.Drawing.Size(396, 13);
            this.lblNextRunTimeValue.TabIndex = 6;
            this.lblNextRunTimeValue.Text = "NextRunTimeValue";
            // 
            // lblNextRunTime
            // 
            this.lblNextRunTime.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.lblNextRunTime.Appearance.Options.UseForeColor = true;
            this.lblNextRunTime.Location = new System.Drawing.Point(33, 123);
            this.lblNextRunTime.Name = "lblNextRunTime";
            this.lblNextRunTime.Size = new System.Drawing.Size(70, 13);
            this.lblNextRunTime.TabIndex = 5;
            this.lblNextRunTime.Text = "Next run-time:";
            // 
            // btnWelcomeNext
            // 
            this.btnWelcomeNext.Image = global::TorviRix.Properties.Resources.scheduling_small2;
            this.btnWelcomeNext.Location = new System.Drawing.Point(461, 149);
            this.btnWelcomeNext.Name = "btnWelcomeNext";
            this.btnWelcomeNext.Size = new System.Drawing.Size(173, 45);
            this.btnWelcomeNext.TabIndex = 1;
            this.btnWelcomeNext.Text = "Schedule EasyClean";
            this.btnWelcomeNext.Click += new System.EventHandler(this.btnWelcomeNext_Click);
            // 
            // lblCurrentRecurrence
            // 
            this.lblCurrentRecurrence.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentRecurrence.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.lblCurrentRecurrence.Appearance.Options.UseFont = true;
            this.lblCurrentRecurrence.Appearance.Options.UseForeColor = true;
            this.lblCurrentRecurrence.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCurrentRecurrence.Location = new System.Drawing.Point(33, 96);
            this.lblCurrentRecurrence.Name = "lblCurrentRecurrence";
            this.lblCurrentRecurrence.Size = new System.Drawing.Size(397, 13);
            this.lblCurrentRecurrence.TabIndex = 4;
            this.lblCurrentRecurrence.Text = "CurrentRecurrence";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TorviRix.Properties.Resources._1a_Sleeps_with_alarm2;
            this.pictureBox1.Location = new System.Drawing.Point(446, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(229, 115);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // lblSchedulerExplanation
            // 
            this.lblSchedulerExplanation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSchedulerExplanation.Location = new System.Drawing.Point(33, 37);
            this.lblSchedulerExplanation.Name = "lblSchedulerExplanation";
            this.lblSchedulerExplanation.Size = new System.Drawing.Size(397, 39);
            this.lblSchedulerExplanation.TabIndex = 2;
            this.lblSchedulerExplanation.Text = "The Scheduler helps you to keep your computer clean by automatically cleaning your drive with EasyCleanhelps you to keep your computer clean by automatically cleaning your drive with";
            // 
            // lblWelcome
            // 
            this.lblWelcome.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.Appearance.Options.UseFont = true;
            this.lblWelcome.Location = new System.Drawing.Point(33, 12);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(219, 16);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "Welcome to the Scheduler Wizard";
            // 
            // tabFirst
            // 
            this.tabFirst.Controls.Add(this.btnFirstBack);
            this.tabFirst.Controls.Add(this.btnFirstNext);
            this.tabFirst.Controls.Add(this.radioEvents);
            this.tabFirst.Controls.Add(this.lblFirstDescription);
            this.tabFirst.Controls.Add(this.lblFirst);
            this.tabFirst.Name = "tabFirst";
            this.tabFirst.Size = new System.Drawing.Size(690, 205);
            this.tabFirst.Text = "tabFirst";
            // 
            // btnFirstBack
            // 
            this.btnFirstBack.Image = global::TorviRix.Properties.Resources.back_24;
            this.btnFirstBack.Location = new System.Drawing.Point(544, 88);
            this.btnFirstBack.Name = "btnFirstBack";
            this.btnFirstBack.Size = new System.Drawing.Size(116, 30);
            this.btnFirstBack.TabIndex = 6;
            this.btnFirstBack.Text = "Back";
            this.btnFirstBack.Click += new System.EventHandler(this.btnFirstBack_Click);
            // 
            // btnFirstNext
            // 
            this.btnFirstNext.Image = global::TorviRix.Properties.Resources.next2_24;
            this.btnFirstNext.Location = new System.Drawing.Point(544, 27);
            this.btnFirstNext.Name = "btnFirstNext";
            this.btnFirstNext.Size = new System.Drawing.Size(116, 55);
            this.btnFirstNext.TabIndex = 5;
            this.btnFirstNext.Text = "Next";
            this.btnFirstNext.Click += new System.EventHandler(this.btnFirstNext_Click);
            // 
            // radioEvents
            // 
            this.radioEvents.EditValue = "timeplan";
            this.radioEvents.Location = new System.Drawing.Point(54, 73);
            this.radioEvents.Name = "radioEvents";
            this.radioEvents.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("timeplan", "EasyClean by Timeplan"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("logon", "EasyClean on every Logon")});
            this.radioEvents.Size = new System.Drawing.Size(253, 54);
            this.radioEvents.TabIndex = 4;
            // 
            // lblFirstDescription
            // 
            this.lblFirstDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstDescription.Appearance.Options.UseFont = true;
            this.lblFirstDescription.Location = new System.Drawing.Point(54, 39);
            this.lblFirstDescription.Name = "lblFirstDescription";
            this.lblFirstDescription.Size = new System.Drawing.Size(314, 16);
            this.lblFirstDescription.TabIndex = 3;
            this.lblFirstDescription.Text = "Please choose the event which starts EasyClean";
            // 
            // lblFirst
            // 
            this.lblFirst.Appearance.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirst.Appearance.Options.UseFont = true;
            this.lblFirst.Location = new System.Drawing.Point(23, 23);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new System.Drawing.Size(25, 35);
            this.lblFirst.TabIndex = 2;
            this.lblFirst.Text = "1.";
            // 
            // tabTimeplan1
            // 
            this.tabTimeplan1.Controls.Add(this.btnTimeplan1Back);
            this.tabTimeplan1.Controls.Add(this.btnTimeplan1Next);
            this.tabTimeplan1.Controls.Add(this.radioGroupTimeplan);
            this.tabTimeplan1.Controls.Add(this.lblSecondDescription);
            this.tabTimeplan1.Controls.Add(this.lblSecond);
            this.tabTimeplan1.Name = "tabTimeplan1";
            this.tabTimeplan1.Size = new System.Drawing.Size(690, 205);
            this.tabTimeplan1.Text = "tabTimeplan1";
            // 
            // btnTimeplan1Back
            // 
            this.btnTimeplan1Back.Image = global::TorviRix.Properties.Resources.back_24;
            this.btnTimeplan1Back.Location = new System.Drawing.Point(544, 88);
            this.btnTimeplan1Back.Name = "btnTimeplan1Back";
            this.btnTimeplan1Back.Size = new System.Drawing.Size(116, 30);
            this.btnTimeplan1Back.TabIndex = 8;
            this.btnTimeplan1Back.Text = "<< Back";
            this.btnTimeplan1Back.Click += new System.EventHandler(this.btnTimeplan1Back_Click);
            // 
            // btnTimeplan1Next
            // 
            this.btnTimeplan1Next.Image = global::TorviRix.Properties.Resources.next2_24;
            this.btnTimeplan1Next.Location = new System.Drawing.Point(544, 27);
            this.btnTimeplan1Next.Name = "btnTimeplan1Next";
            this.btnTimeplan1Next.Size = new System.Drawing.Size(116, 55);
            this.btnTimeplan1Next.TabIndex = 7;
            this.btnTimeplan1Next.Text = "Next >>";
            this.btnTimeplan1Next.Click += new System.EventHandler(this.btnTimeplan1Next_Click);
            // 
            // radioGroupTimeplan
            // 
            this.radioGroupTimeplan.EditValue = 1;
            this.radioGroupTimeplan.Location = new System.Drawing.Point(54, 73);
            this.radioGroupTimeplan.Name = "radioGroupTimeplan";
            this.radioGroupTimeplan.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Start EasyClean on a Daily basis."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Start EasyClean on a weekly basis.")});
            this.radioGroupTimeplan.Size = new System.Drawing.Size(283, 59);
            this.radioGroupTimeplan.TabIndex = 6;
            // 
            // lblSecondDescription
            // 
            this.lblSecondDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondDescription.Appearance.Options.UseFont = true;
            this.lblSecondDescription.Location = new System.Drawing.Point(54, 39);
            this.lblSecondDescription.Name = "lblSecondDescription";
            this.lblSecondDescription.Size = new System.Drawing.Size(172, 16);
            this.lblSecondDescription.TabIndex = 5;
            this.lblSecondDescription.Text = "Please choose the interval";
            // 
            // lblSecond
            // 
            this.lblSecond.Appearance.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecond.Appearance.Options.UseFont = true;
            this.lblSecond.Location = new System.Drawing.Point(23, 23);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(25, 35);
            this.lblSecond.TabIndex = 4;
            this.lblSecond.Text = "2.";
            // 
            // tabPageTimeplan2
            // 
            this.tabPageTimeplan2.Controls.Add(this.btnTimeplan2Back);
            this.tabPageTimeplan2.Controls.Add(this.btnTimeplan2Next);
            this.tabPageTimeplan2.Controls.Add(this.lblTime);
            this.tabPageTimeplan2.Controls.Add(this.timeEdit1);
            this.tabPageTimeplan2.Controls.Add(this.monthlyRecurrenceControl1);
            this.tabPageTimeplan2.Controls.Add(this.lblThirdDescription);
            this.tabPageTimeplan2.Controls.Add(this.lblThird);
            this.tabPageTimeplan2.Controls.Add(this.dailyRecurrenceControl1);
            this.tabPageTimeplan2.Controls.Add(this.weeklyRecurrenceControl1);
            this.tabPageTimeplan2.Name = "tabPageTimeplan2";
            this.tabPageTimeplan2.Size = new System.Drawing.Size(690, 205);
            this.tabPageTimeplan2.Text = "tabPageTimeplan2";
            // 
            // btnTimeplan2Back
            // 
            this.btnTimeplan2Back.Image = global::TorviRix.Properties.Resources.back_24;
            this.btnTimeplan2Back.Location = new System.Drawing.Point(544, 88);
            this.btnTimeplan2Back.Name = "btnTimeplan2Back";
            this.btnTimeplan2Back.Size = new System.Drawing.Size(116, 30);
            this.btnTimeplan2Back.TabIndex = 14;
            this.btnTimeplan2Back.Text = "<< Back";
            this.btnTimeplan2Back.Click += new System.EventHandler(this.btnTimeplan2Back_Click);
            // 
            // btnTimeplan2Next
            // 
            this.btnTimeplan2Next.Image = global::TorviRix.Properties.Resources.next2_24;
            this.btnTimeplan2Next.Location = new System.Drawing.Point(544, 27);
            this.btnTimeplan2Next.Name = "btnTimeplan2Next";
            this.btnTimeplan2Next.Size = new System.Drawing.Size(116, 55);
            this.btnTimeplan2Next.TabIndex = 13;
            this.btnTimeplan2Next.Text = "Next >>";
            this.btnTimeplan2Next.Click += new System.EventHandler(this.btnTimeplan2Next_Click);
            // 
            // lblTime
            // 
            this.lblTime.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Appearance.Options.UseFont = true;
            this.lblTime.Location = new System.Drawing.Point(141, 65);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(26, 13);
            this.lblTime.TabIndex = 9;
            this.lblTime.Text = "Time:";
            // 
            // timeEdit1
            // 
            this.timeEdit1.EditValue = new System.DateTime(2008, 4, 3, 0, 0, 0, 0);
            this.timeEdit1.Location = new System.Drawing.Point(195, 62);
            this.timeEdit1.Name = "timeEdit1";
            this.timeEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdit1.Properties.DisplayFormat.FormatString = "HH:mm";
            this.timeEdit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeEdit1.Properties.Mask.EditMask = "HH:mm";
            this.timeEdit1.Size = new System.Drawing.Size(100, 20);
            this.timeEdit1.TabIndex = 10;
            // 
            // monthlyRecurrenceControl1
            // 
            this.monthlyRecurrenceControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.monthlyRecurrenceControl1.Appearance.Options.UseBackColor = true;
            this.monthlyRecurrenceControl1.Location = new System.Drawing.Point(131, 75);
            this.monthlyRecurrenceControl1.Name = "monthlyRecurrenceControl1";
            this.monthlyRecurrenceControl1.Size = new System.Drawing.Size(510, 76);
            this.monthlyRecurrenceControl1.TabIndex = 12;
            // 
            // lblThirdDescription
            // 
            this.lblThirdDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThirdDescription.Appearance.Options.UseFont = true;
            this.lblThirdDescription.Location = new System.Drawing.Point(54, 27);
            this.lblThirdDescription.Name = "lblThirdDescription";
            this.lblThirdDescription.Size = new System.Drawing.Size(254, 16);
            this.lblThirdDescription.TabIndex = 7;
            this.lblThirdDescription.Text = "Please choose the time and recurrence";
            // 
            // lblThird
            // 
            this.lblThird.Appearance.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThird.Appearance.Options.UseFont = true;
            this.lblThird.Location = new System.Drawing.Point(23, 23);
            this.lblThird.Name = "lblThird";
            this.lblThird.Size = new System.Drawing.Size(25, 35);
            this.lblThird.TabIndex = 6;
            this.lblThird.Text = "3.";
            // 
            // dailyRecurrenceControl1
            // 
            this.dailyRecurrenceControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dailyRecurrenceControl1.Appearance.Options.UseBackColor = true;
            this.dailyRecurrenceControl1.Location = new System.Drawing.Point(121, 75);
            this.dailyRecurrenceControl1.Name = "dailyRecurrenceControl1";
            this.dailyRecurrenceControl1.Size = new System.Drawing.Size(368, 76);
            this.dailyRecurrenceControl1.TabIndex = 8;
            // 
            // weeklyRecurrenceControl1
            // 
            this.weeklyRecurrenceControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.weeklyRecurrenceControl1.Appearance.Options.UseBackColor = true;
            this.weeklyRecurrenceControl1.Location = new System.Drawing.Point(108, 74);
            this.weeklyRecurrenceControl1.Name = "weeklyRecurrenceControl1";
            this.weeklyRecurrenceControl1.Size = new System.Drawing.Size(552, 69);
            this.weeklyRecurrenceControl1.TabIndex = 11;
            // 
            // tabFinish
            // 
            this.tabFinish.Controls.Add(this.cmbBoxPriority);
            this.tabFinish.Controls.Add(this.lblPriority);
            this.tabFinish.Controls.Add(this.checkStartOnBatteries);
            this.tabFinish.Controls.Add(this.lblFinishedDescription);
            this.tabFinish.Controls.Add(this.btnCreateSchedule);
            this.tabFinish.Controls.Add(this.pictureBox2);
            this.tabFinish.Name = "tabFinish";
            this.tabFinish.Size = new System.Drawing.Size(690, 205);
            this.tabFinish.Text = "tabFinish";
            // 
            // cmbBoxPriority
            // 
            this.cmbBoxPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxPriority.FormattingEnabled = true;
            this.cmbBoxPriority.Location = new System.Drawing.Point(146, 81);
            this.cmbBoxPriority.Name = "cmbBoxPriority";
            this.cmbBoxPriority.Size = new System.Drawing.Size(139, 21);
            this.cmbBoxPriority.TabIndex = 12;
            // 
            // lblPriority
            // 
            this.lblPriority.Location = new System.Drawing.Point(52, 84);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(88, 13);
            this.lblPriority.TabIndex = 11;
            this.lblPriority.Text = "Start with Priority:";
            // 
            // checkStartOnBatteries
            // 
            this.checkStartOnBatteries.EditValue = true;
            this.checkStartOnBatteries.Location = new System.Drawing.Point(50, 56);
            this.checkStartOnBatteries.Name = "checkStartOnBatteries";
            this.checkStartOnBatteries.Properties.Caption = "Do not start, if computer runs on batteries.";
            this.checkStartOnBatteries.Size = new System.Drawing.Size(307, 19);
            this.checkStartOnBatteries.TabIndex = 9;
            // 
            // lblFinishedDescription
            // 
            this.lblFinishedDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFinishedDescription.Appearance.Options.UseFont = true;
            this.lblFinishedDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblFinishedDescription.Location = new System.Drawing.Point(28, 18);
            this.lblFinishedDescription.Name = "lblFinishedDescription";
            this.lblFinishedDescription.Size = new System.Drawing.Size(342, 32);
            this.lblFinishedDescription.TabIndex = 8;
            this.lblFinishedDescription.Text = "Finished. Please click on the button below to schedule the job.";
            // 
            // btnCreateSchedule
            // 
            this.btnCreateSchedule.Image = global::TorviRix.Properties.Resources.yes;
            this.btnCreateSchedule.Location = new System.Drawing.Point(28, 142);
            this.btnCreateSchedule.Name = "btnCreateSchedule";
            this.btnCreateSchedule.Size = new System.Drawing.Size(197, 55);
            this.btnCreateSchedule.TabIndex = 5;
            this.btnCreateSchedule.Text = "Create Schedule Task";
            this.btnCreateSchedule.Click += new System.EventHandler(this.btnCreateSchedule_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::TorviRix.Properties.Resources._1a_Sleeps_with_alarm2;
            this.pictureBox2.Location = new System.Drawing.Point(407, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(229, 115);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // schedulerControl1
            // 
            this.schedulerControl1.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Timeline;
            this.schedulerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schedulerControl1.Location = new System.Drawing.Point(0, 236);
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.OptionsBehavior.RecurrentAppointmentDeleteAction = DevExpress.XtraScheduler.RecurrentAppointmentAction.Ask;
            this.schedulerControl1.OptionsBehavior.RecurrentAppointmentEditAction = DevExpress.XtraScheduler.RecurrentAppointmentAction.Ask;
            this.schedulerControl1.OptionsBehavior.ShowRemindersForm = false;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentCopy = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentCreate = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentDelete = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentDrag = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentDragBetweenResources = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentEdit = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentMultiSelect = false;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentResize = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.OptionsCustomization.AllowDisplayAppointmentForm = DevExpress.XtraScheduler.AllowDisplayAppointmentForm.Never;
            this.schedulerControl1.OptionsCustomization.AllowInplaceEditor = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.Size = new System.Drawing.Size(699, 254);
            this.schedulerControl1.Start = new System.DateTime(2008, 4, 3, 0, 0, 0, 0);
            this.schedulerControl1.Storage = this.schedulerStorage1;
            this.schedulerControl1.TabIndex = 1;
            this.schedulerControl1.Text = "schedulerControl1";
            this.schedulerControl1.Views.DayView.TimeRulers.Add(timeRuler1);
            this.schedulerControl1.Views.WorkWeekView.TimeRulers.Add(timeRuler2);
            // 
            // TorviRix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.schedulerControl1);
            this.Controls.Add(this.tabControlScheduler);
            this.Name = "TorviRix";
            this.Size = new System.Drawing.Size(699, 490);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlScheduler)).EndInit();
            this.tabControlScheduler.ResumeLayout(false);
            this.tabWelcome.ResumeLayout(false);
            this.tabWelcome.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabFirst.ResumeLayout(false);
            this.tabFirst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioEvents.Properties)).EndInit();
            this.tabTimeplan1.ResumeLayout(false);
            this.tabTimeplan1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTimeplan.Properties)).EndInit();
            this.tabPageTimeplan2.ResumeLayout(false);
            this.tabPageTimeplan2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit1.Properties)).EndInit();
            this.tabFinish.ResumeLayout(false);
            this.tabFinish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkStartOnBatteries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabControlScheduler;
        private DevExpress.XtraTab.XtraTabPage tabWelcome;
        private DevExpress.XtraTab.XtraTabPage tabFirst;
        private DevExpress.XtraEditors.LabelControl lblWelcome;
        private DevExpress.XtraEditors.SimpleButton btnWelcomeNext;
        private DevExpress.XtraEditors.LabelControl lblFirst;
        private DevExpress.XtraEditors.LabelControl lblSchedulerExplanation;
        private DevExpress.XtraEditors.LabelControl lblFirstDescription;
        private DevExpress.XtraEditors.RadioGroup radioEvents;
        private DevExpress.XtraEditors.SimpleButton btnFirstNext;
        private DevExpress.XtraTab.XtraTabPage tabFinish;
        private DevExpress.XtraTab.XtraTabPage tabTimeplan1;
        private DevExpress.XtraTab.XtraTabPage tabPageTimeplan2;
        private DevExpress.XtraEditors.LabelControl lblSecondDescription;
        private DevExpress.XtraEditors.LabelControl lblSecond;
        private DevExpress.XtraEditors.RadioGroup radioGroupTimeplan;
        private DevExpress.XtraEditors.SimpleButton btnTimeplan1Next;
        private DevExpress.XtraEditors.LabelControl lblThirdDescription;
        private DevExpress.XtraEditors.LabelControl lblThird;
        private DevExpress.XtraScheduler.UI.DailyRecurrenceControl dailyRecurrenceControl1;
        private DevExpress.XtraEditors.TimeEdit timeEdit1;
        private DevExpress.XtraEditors.LabelControl lblTime;
        private DevExpress.XtraScheduler.UI.WeeklyRecurrenceControl weeklyRecurrenceControl1;
        private DevExpress.XtraEditors.SimpleButton btnTimeplan2Next;
        private DevExpress.XtraScheduler.UI.MonthlyRecurrenceControl monthlyRecurrenceControl1;
        private DevExpress.XtraEditors.SimpleButton btnTimeplan1Back;
        private DevExpress.XtraEditors.SimpleButton btnTimeplan2Back;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.SimpleButton btnCreateSchedule;
        private DevExpress.XtraEditors.LabelControl lblFinishedDescription;
        private DevExpress.XtraScheduler.SchedulerControl schedulerControl1;
        private DevExpress.XtraScheduler.SchedulerStorage schedulerStorage1;
        private DevExpress.XtraEditors.LabelControl lblCurrentRecurrence;
        private DevExpress.XtraEditors.LabelControl lblNextRunTimeValue;
        private DevExpress.XtraEditors.LabelControl lblNextRunTime;
        private DevExpress.XtraEditors.SimpleButton btnRemoveSchedule;
        private DevExpress.XtraEditors.SimpleButton btnFirstBack;
        private DevExpress.XtraEditors.CheckEdit checkStartOnBatteries;
        private DevExpress.XtraEditors.LabelControl lblPriority;
        private System.Windows.Forms.ComboBox cmbBoxPriority;
    }
}
