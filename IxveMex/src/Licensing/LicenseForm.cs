using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Licensing {
	/// <summary>
	/// After the dialog closes, SelectedChoice reports the decision: Level3 for a valid key, Level1
	/// to keep evaluating, Level2 to exit.
	/// </summary>
	internal sealed class LicenseForm : Form
	{
		internal Level SelectedChoice;
		private IContainer components;
		private Label titleLabel;
		private Panel headerPanel;
		private RichTextBox infoTextBox;
		private GroupBox keyGroupBox;
		private Button activateButton;
		private TextBox keyTextBox;
		private ProgressBar progressBar;
		private Label daysLabel;
		private Button continueButton;
		private Button orderButton;
		private Button exitButton;

		public LicenseForm()
		{
			this.InitializeComponent();
		}

		private void OnActivateClick(object sender, System.EventArgs e)
		{
			// An empty key does nothing. OnKeyTextChanged also keeps the button disabled while the
			// box is empty.
			if (this.keyTextBox.Text != string.Empty)
			{
				bool flag = LicenseManager.ValidateKeys(this.keyTextBox.Text, "");
				if (flag)
				{
					this.SelectedChoice = Level.Level3;
					this.Close();
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(LocalizedStrings.InvalidLicense + "\n" + LicenseManager.ValidationMessage, LocalizedStrings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		private void OnContinueClick(object sender, System.EventArgs e)
		{
			this.SelectedChoice = Level.Level1;
			this.Close();
		}

		private void OnOrderClick(object sender, System.EventArgs e)
		{
			Help.ShowHelp((Control) null, LocalizedStrings.OrderPage);
		}

		private void OnExitClick(object sender, System.EventArgs e)
		{
			this.SelectedChoice = Level.Level2;
			this.Close();
		}

		private void OnFormLoad(object sender, System.EventArgs e)
		{
			int num;
			if (LicenseManager.IsFeatureEnabled)
			{
				num = LicenseManager.EvaluationPeriodDays;
			}
			else
			{
				var client = LicenseManager.LicenseClient;
				num = client.Duration;
				// A Duration of 0 falls back to a 14-day period.
				if (num == 0)
				{
					num = 14;
				}
			}
			int daysRemaining = LicenseManager.DaysRemaining;
			// Clamped at 0 because ProgressBar.Value throws below the bar's minimum. For example,
			// 3 days left of 14 shows "3" and "14" with the bar at 3/14.
			if (daysRemaining < 0)
				daysRemaining = 0;
			this.daysLabel.Text = string.Format(LocalizedStrings.daysRemaining, daysRemaining, num);
			// Maximum is set before Value, so the value is checked against the new range.
			this.progressBar.Maximum = num;
			this.progressBar.Step = 1;
			this.progressBar.Value = daysRemaining;
			if (LicenseManager.IsFeatureEnabled)
				this.titleLabel.Text = LocalizedStrings.ThankYouForBetaTesting;
			if (LicenseManager.IsEvaluationExpired)
			{
				// The first line of the info text is replaced with the expired message, then
				// reselected to make it bold red. Select(0, 0) clears the selection afterwards.
				this.infoTextBox.Select(0, this.infoTextBox.Lines[0].Length);
				this.infoTextBox.SelectedText = LicenseManager.IsFeatureEnabled ? LocalizedStrings.betaExpired : LocalizedStrings.evaluationExpired;
				this.infoTextBox.Select(0, this.infoTextBox.Lines[0].Length);
				this.infoTextBox.SelectionFont = new Font(this.infoTextBox.SelectionFont, FontStyle.Bold);
				this.infoTextBox.SelectionColor = Color.Red;
				this.infoTextBox.Select(0, 0);
				// Keeping on evaluating is blocked once the evaluation has expired.
				this.continueButton.Enabled = false;
			}
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing an expired dialog any other way without a choice counts as exit.
			if (LicenseManager.IsEvaluationExpired && this.SelectedChoice == default(Level))
				this.SelectedChoice = Level.Level2;
		}

		private void OnKeyTextChanged(object sender, System.EventArgs e)
		{
			this.activateButton.Enabled = this.keyTextBox.Text.Length > 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (LicenseForm));
			this.titleLabel = new System.Windows.Forms.Label();
			this.headerPanel = new System.Windows.Forms.Panel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.daysLabel = new System.Windows.Forms.Label();
			this.infoTextBox = new System.Windows.Forms.RichTextBox();
			this.keyGroupBox = new System.Windows.Forms.GroupBox();
			this.activateButton = new System.Windows.Forms.Button();
			this.keyTextBox = new System.Windows.Forms.TextBox();
			this.continueButton = new System.Windows.Forms.Button();
			this.orderButton = new System.Windows.Forms.Button();
			this.exitButton = new System.Windows.Forms.Button();
			this.headerPanel.SuspendLayout();
			this.keyGroupBox.SuspendLayout();
			this.SuspendLayout();
			componentResourceManager.ApplyResources((object) this.titleLabel, "label1");
			this.titleLabel.ForeColor = System.Drawing.Color.SteelBlue;
			this.titleLabel.Name = "label1";
			this.headerPanel.BackColor = System.Drawing.Color.White;
			this.headerPanel.Controls.Add((System.Windows.Forms.Control) this.progressBar);
			this.headerPanel.Controls.Add((System.Windows.Forms.Control) this.daysLabel);
			this.headerPanel.Controls.Add((System.Windows.Forms.Control) this.titleLabel);
			componentResourceManager.ApplyResources((object) this.headerPanel, "headerPanel");
			this.headerPanel.Name = "headerPanel";
			componentResourceManager.ApplyResources((object) this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Step = 1;
			componentResourceManager.ApplyResources((object) this.daysLabel, "label2");
			this.daysLabel.ForeColor = System.Drawing.Color.SteelBlue;
			this.daysLabel.Name = "label2";
			this.infoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			componentResourceManager.ApplyResources((object) this.infoTextBox, "richTextBox1");
			this.infoTextBox.Name = "richTextBox1";
			this.infoTextBox.ReadOnly = true;
			this.infoTextBox.TabStop = false;
			this.keyGroupBox.Controls.Add((System.Windows.Forms.Control) this.activateButton);
			this.keyGroupBox.Controls.Add((System.Windows.Forms.Control) this.keyTextBox);
			componentResourceManager.ApplyResources((object) this.keyGroupBox, "groupBox1");
			this.keyGroupBox.Name = "groupBox1";
			this.keyGroupBox.TabStop = false;
			componentResourceManager.ApplyResources((object) this.activateButton, "button1");
			this.activateButton.Name = "button1";
			this.activateButton.UseVisualStyleBackColor = true;
			this.activateButton.Click += new System.EventHandler(this.OnActivateClick);
			this.keyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources((object) this.keyTextBox, "textBox1");
			this.keyTextBox.Name = "textBox1";
			this.keyTextBox.TextChanged += new System.EventHandler(this.OnKeyTextChanged);
			componentResourceManager.ApplyResources((object) this.continueButton, "button2");
			this.continueButton.Name = "button2";
			this.continueButton.UseVisualStyleBackColor = true;
			this.continueButton.Click += new System.EventHandler(this.OnContinueClick);
			componentResourceManager.ApplyResources((object) this.orderButton, "button3");
			this.orderButton.Name = "button3";
			this.orderButton.UseVisualStyleBackColor = true;
			this.orderButton.Click += new System.EventHandler(this.OnOrderClick);
			componentResourceManager.ApplyResources((object) this.exitButton, "button4");
			this.exitButton.Name = "button4";
			this.exitButton.UseVisualStyleBackColor = true;
			this.exitButton.Click += new System.EventHandler(this.OnExitClick);
			componentResourceManager.ApplyResources((object) this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add((System.Windows.Forms.Control) this.exitButton);
			this.Controls.Add((System.Windows.Forms.Control) this.orderButton);
			this.Controls.Add((System.Windows.Forms.Control) this.continueButton);
			this.Controls.Add((System.Windows.Forms.Control) this.keyGroupBox);
			this.Controls.Add((System.Windows.Forms.Control) this.infoTextBox);
			this.Controls.Add((System.Windows.Forms.Control) this.headerPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "LicenseForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			this.keyGroupBox.ResumeLayout(false);
			this.keyGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
