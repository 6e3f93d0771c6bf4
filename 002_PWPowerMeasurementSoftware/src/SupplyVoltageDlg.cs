/*
 * Lets the user pick a supply region from a fixed list, or enter a custom rated voltage and
 * frequency, and writes the choice into the measurement service's condition settings. On load the
 * region list is filled and the saved region index is selected, which fires the selection handler
 * to fill the two text boxes; the custom entry at index 6 unlocks them for typing. Values typed
 * while the custom entry is selected are kept in two string fields, so switching to another region
 * and back restores them. OK validates both values, stores them and saves the settings, and it is
 * disabled on show while a warm-up or measurement runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Service.Logic;
using PW_PowerMeasurementSoftware.Properties;

namespace PW_PowerMeasurementSoftware
{
	public class SupplyVoltageDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblFreqUnit;
		private System.Windows.Forms.Label lblVoltUnit;
		private System.Windows.Forms.Label lblFreq;
		private System.Windows.Forms.TextBox txtbxFreq;
		private System.Windows.Forms.TextBox txtbxVoltage;
		private System.Windows.Forms.Label lblVoltage;
		private System.Windows.Forms.Label lblRegion;
		private System.Windows.Forms.ComboBox cmbbxRegion;
		private System.Windows.Forms.Label label1;
		
		/// <summary>
		/// Shared measurement service whose condition settings are read on load and written on OK;
		/// the Load and Shown handlers dereference it, so it must be set through the second
		/// constructor.
		/// </summary>
		private global::PW_PowerMeasurementSoftware.Service.Logic.MeasurementService m_MeasurementService;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplyVoltageDlg));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblFreqUnit = new System.Windows.Forms.Label();
			this.lblVoltUnit = new System.Windows.Forms.Label();
			this.lblFreq = new System.Windows.Forms.Label();
			this.txtbxFreq = new System.Windows.Forms.TextBox();
			this.txtbxVoltage = new System.Windows.Forms.TextBox();
			this.lblVoltage = new System.Windows.Forms.Label();
			this.lblRegion = new System.Windows.Forms.Label();
			this.cmbbxRegion = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblFreqUnit
			// 
			resources.ApplyResources(this.lblFreqUnit, "lblFreqUnit");
			this.lblFreqUnit.Name = "lblFreqUnit";
			// 
			// lblVoltUnit
			// 
			resources.ApplyResources(this.lblVoltUnit, "lblVoltUnit");
			this.lblVoltUnit.Name = "lblVoltUnit";
			// 
			// lblFreq
			// 
			resources.ApplyResources(this.lblFreq, "lblFreq");
			this.lblFreq.Name = "lblFreq";
			// 
			// txtbxFreq
			// 
			resources.ApplyResources(this.txtbxFreq, "txtbxFreq");
			this.txtbxFreq.Name = "txtbxFreq";
			this.txtbxFreq.ReadOnly = true;
			this.txtbxFreq.TextChanged += new System.EventHandler(this.txtbxFreq_TextChanged);
			// 
			// txtbxVoltage
			// 
			resources.ApplyResources(this.txtbxVoltage, "txtbxVoltage");
			this.txtbxVoltage.Name = "txtbxVoltage";
			this.txtbxVoltage.ReadOnly = true;
			this.txtbxVoltage.TextChanged += new System.EventHandler(this.txtbxVoltage_TextChanged);
			// 
			// lblVoltage
			// 
			resources.ApplyResources(this.lblVoltage, "lblVoltage");
			this.lblVoltage.Name = "lblVoltage";
			// 
			// lblRegion
			// 
			resources.ApplyResources(this.lblRegion, "lblRegion");
			this.lblRegion.Name = "lblRegion";
			// 
			// cmbbxRegion
			// 
			this.cmbbxRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbbxRegion.FormattingEnabled = true;
			resources.ApplyResources(this.cmbbxRegion, "cmbbxRegion");
			this.cmbbxRegion.Name = "cmbbxRegion";
			this.cmbbxRegion.SelectedIndexChanged += new System.EventHandler(this.cmbbxRegion_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblFreqUnit);
			this.Controls.Add(this.lblVoltUnit);
			this.Controls.Add(this.lblFreq);
			this.Controls.Add(this.txtbxFreq);
			this.Controls.Add(this.txtbxVoltage);
			this.Controls.Add(this.lblVoltage);
			this.Controls.Add(this.lblRegion);
			this.Controls.Add(this.cmbbxRegion);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "SupplyVoltageDlg";
			this.Load += new System.EventHandler(this.SupplyVoltageDlg_Load);
			this.Shown += new System.EventHandler(this.SupplyVoltageDlg_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// These defaults equal the custom entry's values and the upper limits of the valid ranges
		/// (voltage 1 to 999, frequency 10 to 500); while unchanged they signal that nothing has
		/// been typed for the custom entry yet.
		/// </summary>
		private string old_inputvalue_Voltage = "999";
		private string old_inputvalue_Freq = "500";
		
		#region constructure
		public SupplyVoltageDlg()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Use this overload for a dialog that will be shown, since the parameterless one leaves
		/// m_MeasurementService unset.
		/// </summary>
		public SupplyVoltageDlg(global::PW_PowerMeasurementSoftware.Service.Logic.MeasurementService _MeasurementService)
		{
			InitializeComponent();
			this.m_MeasurementService = _MeasurementService;
		}
		
		protected override void WndProc(ref Message m)
		{
			// WM_NCLBUTTONDBLCLK is a double-click on the title bar; returning without passing it
			// on stops the fixed-size dialog from being maximized or restored that way.
			const int WM_NCLBUTTONDBLCLK = 0x00A3;
			switch (m.Msg)
			{
				case WM_NCLBUTTONDBLCLK:
					return;
			}
			base.WndProc(ref m);
		}
		
		/// <summary>
		/// Places the dialog's top-left corner on the parent form's top-left corner.
		/// </summary>
		public void InitializePosition(Form parentform)
		{
			this.Top = parentform.Top;
			this.Left = parentform.Left;
		}
		#endregion
		
		#region load form / show form
		/// <summary>
		/// load form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SupplyVoltageDlg_Load(object sender, EventArgs e)
		{
			// add regions in combobox, each items has the same structure as defined in the class
			myComboBoxItem comboitem;
			// Item order sets the indices stored in Index_REGION, so the custom entry must stay
			// the seventh item (index 6), which the other handlers test for.
			comboitem = new myComboBoxItem(Resources.IDS_REGION_EUROPE, "230", "50");
			this.cmbbxRegion.Items.Add(comboitem);
			comboitem = new myComboBoxItem(Resources.IDS_REGION_NORTHAMERICA, "115", "60");
			this.cmbbxRegion.Items.Add(comboitem);
			comboitem = new myComboBoxItem(Resources.IDS_REGION_WESTJAPAN, "100", "60");
			this.cmbbxRegion.Items.Add(comboitem);
			comboitem = new myComboBoxItem(Resources.IDS_REGION_EASTJAPAN, "100", "50");
			this.cmbbxRegion.Items.Add(comboitem);
			comboitem = new myComboBoxItem(Resources.IDS_REGION_CHINA, "220", "50");
			this.cmbbxRegion.Items.Add(comboitem);
			comboitem = new myComboBoxItem(Resources.IDS_REGION_AUSTRARIA, "230", "50");
			this.cmbbxRegion.Items.Add(comboitem);
			comboitem = new myComboBoxItem(Resources.IDS_REGION_CUSTOM, "999", "500");
			this.cmbbxRegion.Items.Add(comboitem);
			
			// Display the current setting.
			GetRatedvoltagefrequency();
		}
		
		
		/// <summary>
		/// To prohibit the operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SupplyVoltageDlg_Shown(object sender, EventArgs e)
		{
			// Cancel stays usable; only confirming is blocked while the service is in WARMUP,
			// MEASUREPROGRESS or MEASURE.
			if (m_MeasurementService.StatusExamination == Entity.Enum.EmMeasurement.STS_EXAMINATION.WARMUP ||
			    m_MeasurementService.StatusExamination == Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
			    m_MeasurementService.StatusExamination == Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASURE)
			{
				this.btnOK.Enabled = false;
				return;
			}
			this.btnOK.Enabled = true;
		}
		#endregion
		
		#region button ok/cancel events
		/// <summary>
		/// press ok button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Both checks show their own message box on failure and keep the dialog open; their
			// success is what lets SetRatedvoltagefrequency call int.Parse without failing.
			if (ChkInputVoltage(this.txtbxVoltage.Text) == false)
				return;
			if (ChkInputFreq(this.txtbxFreq.Text) == false)
				return;
			SetRatedvoltagefrequency();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		/// <summary>
		/// press cancel button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
		#endregion
		
		#region others
		/// <summary>
		/// Get Rated-voltage & Frequency
		/// </summary>
		private void GetRatedvoltagefrequency()
		{
			// Assigning SelectedIndex raises SelectedIndexChanged, which fills the text boxes. For
			// example, a saved index of 2 selects the third item and shows 100 and 60. An index of
			// -1 or one past the list leaves nothing selected, so the first item is used instead.
			if (m_MeasurementService.m_ConditionSetting.Cond.Index_REGION != -1 &&
			    m_MeasurementService.m_ConditionSetting.Cond.Index_REGION < this.cmbbxRegion.Items.Count)
			{
				this.cmbbxRegion.SelectedIndex = m_MeasurementService.m_ConditionSetting.Cond.Index_REGION;
			}
			if (this.cmbbxRegion.SelectedIndex < 0)
			{
				this.cmbbxRegion.SelectedIndex = 0;
			}
			myComboBoxItem comboitem = (myComboBoxItem)this.cmbbxRegion.SelectedItem;
			// For the custom entry the saved VOLT and FREQ replace whatever the selection handler
			// filled in.
			if (this.cmbbxRegion.SelectedIndex == 6) //OTHER
			{
			    this.txtbxVoltage.Text = m_MeasurementService.m_ConditionSetting.Cond.VOLT.ToString();
			    this.txtbxFreq.Text = m_MeasurementService.m_ConditionSetting.Cond.FREQ.ToString();
			    this.txtbxVoltage.ReadOnly = false;
			    this.txtbxFreq.ReadOnly = false;
			}
			else
			{
			    this.txtbxVoltage.ReadOnly = true;
			    this.txtbxFreq.ReadOnly = true;
			}
		}
		/// <summary>
		/// Set Rated-voltage & Frequency
		/// </summary>
		private void SetRatedvoltagefrequency()
		{
			myComboBoxItem combosel = (myComboBoxItem)this.cmbbxRegion.SelectedItem;
			// The index and the item's Region are both stored, and the index is what
			// GetRatedvoltagefrequency uses to reselect the entry next time.
			m_MeasurementService.m_ConditionSetting.Cond.Index_REGION = this.cmbbxRegion.SelectedIndex;
			m_MeasurementService.m_ConditionSetting.Cond.REGION = combosel.Region;
			m_MeasurementService.m_ConditionSetting.Cond.VOLT = int.Parse(this.txtbxVoltage.Text);
			m_MeasurementService.m_ConditionSetting.Cond.FREQ = int.Parse(this.txtbxFreq.Text);
			// VOLT_OTHER and FREQ_OTHER change only for the custom entry, so they keep the last
			// custom values while a fixed region is in use and can be offered again when custom is
			// reselected.
			if (m_MeasurementService.m_ConditionSetting.Cond.Index_REGION == 6) //OTHER
			{
				m_MeasurementService.m_ConditionSetting.Cond.VOLT_OTHER = int.Parse(this.txtbxVoltage.Text);
				m_MeasurementService.m_ConditionSetting.Cond.FREQ_OTHER = int.Parse(this.txtbxFreq.Text);
			}
			m_MeasurementService.m_ConditionSetting.SaveFile("");
		}
		
		/// <summary>
		/// selection region.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbbxRegion_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbbxRegion.SelectedIndex != -1)
			{
				myComboBoxItem comboitem = (myComboBoxItem)this.cmbbxRegion.SelectedItem;
				if (this.cmbbxRegion.SelectedIndex == 6) //OTHER
				{
					// For the custom entry, values typed earlier in this dialog win. If nothing
					// has been typed (the field still holds 999 or 500), the stored custom value
					// is used when it is positive, else the default. Example: with
					// old_inputvalue_Voltage at "999" and VOLT_OTHER 240, the box shows 240.
					this.txtbxVoltage.Text = this.old_inputvalue_Voltage;
					this.txtbxFreq.Text = this.old_inputvalue_Freq;
					if (this.old_inputvalue_Voltage != "999")
					{
						this.txtbxVoltage.Text = this.old_inputvalue_Voltage;
					}
					else
					{
						if (m_MeasurementService.m_ConditionSetting.Cond.VOLT_OTHER > 0)
						{
							this.txtbxVoltage.Text = string.Format("{0}",m_MeasurementService.m_ConditionSetting.Cond.VOLT_OTHER);
						}
						else
						{
							this.txtbxVoltage.Text = this.old_inputvalue_Voltage;
						}
					}
					if (this.old_inputvalue_Freq != "500")
					{
						this.txtbxFreq.Text = this.old_inputvalue_Freq;
					}
					else
					{
						if (m_MeasurementService.m_ConditionSetting.Cond.FREQ_OTHER > 0)
						{
							this.txtbxFreq.Text = string.Format("{0}",m_MeasurementService.m_ConditionSetting.Cond.FREQ_OTHER);
						}
						else
						{
							this.txtbxFreq.Text = this.old_inputvalue_Freq;
						}
					}
					this.txtbxVoltage.ReadOnly = false;
					this.txtbxFreq.ReadOnly = false;
				}
				else
				{
					// Fixed regions show their preset values and lock the boxes against editing.
					this.txtbxVoltage.Text = comboitem.Voltage;
					this.txtbxFreq.Text = comboitem.Freq;
					this.txtbxVoltage.ReadOnly = true;
					this.txtbxFreq.ReadOnly = true;
				}
			}
		}
		
		/// <summary>
		/// changed Voltage of inputing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtbxVoltage_TextChanged(object sender, EventArgs e)
		{
			TextBox textbox = (TextBox)sender;
			if (String.IsNullOrEmpty(textbox.Text))
				return;
			// Only text that passes the voltage check is remembered, so the remembered value is
			// always a number from 1 to 999.
			int iVoltage = 0;
			if (!int.TryParse(textbox.Text, out iVoltage) || iVoltage < 1 || iVoltage > 999)
				return;
			
			if (this.cmbbxRegion.SelectedIndex != -1)
			{
				myComboBoxItem comboitem = (myComboBoxItem)this.cmbbxRegion.SelectedItem;
				if (this.cmbbxRegion.SelectedIndex == 6) //OTHER
				{
					// Recording happens only under the custom entry, so the preset values written
					// by the selection handler never overwrite the remembered custom input.
					this.old_inputvalue_Voltage = textbox.Text;
				}
			}
		}
		
		/// <summary>
		/// changed Freq. of inputing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtbxFreq_TextChanged(object sender, EventArgs e)
		{
			TextBox textbox = (TextBox)sender;
			if (String.IsNullOrEmpty(textbox.Text))
				return;
			if (this.cmbbxRegion.SelectedIndex != -1)
			{
				myComboBoxItem comboitem = (myComboBoxItem)this.cmbbxRegion.SelectedItem;
				// Unlike the voltage handler, any non-empty text is remembered here without a
				// range check.
				if (this.cmbbxRegion.SelectedIndex == 6) //OTHER
				{
					this.old_inputvalue_Freq = textbox.Text;
				}
			}
		}
		
		/// <summary>
		/// Check of value that inputing Voltage .
		/// </summary>
		/// <param name="Voltage"></param>
		private bool ChkInputVoltage(string Voltage)
		{
			int iVoltage = 0;
			// The value checked comes from txtbxVoltage rather than from the Voltage parameter.
			// For example, "abc" fails the parse and "0" or "1000" fail the range check, each with
			// its own message.
			if (!int.TryParse(this.txtbxVoltage.Text, out iVoltage))
			{
				MessageBox.Show(Resources.STR_SUPPLYVOLTAGE_ERROR_VOLT_NUMERICAL);
				return false;
			}
			if (iVoltage < 1 || iVoltage > 999)
			{
				MessageBox.Show(Resources.STR_SUPPLYVOLTAGE_ERROR_VOLT_FROMTO);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Check of value that inputing Freq. .
		/// </summary>
		/// <param name="Freq"></param>
		private bool ChkInputFreq(string Freq)
		{
			int iFreq = 0;
			// The value checked comes from txtbxFreq. For example, "9" and "501" are rejected by
			// the range check, while "10" and "500" are accepted.
			if (!int.TryParse(this.txtbxFreq.Text, out iFreq))
			{
				MessageBox.Show(Resources.STR_SUPPLYVOLTAGE_ERROR_FREQ_NUMERICAL);
				return false;
			}
			if (iFreq < 10 || iFreq > 500)
			{
				MessageBox.Show(Resources.STR_SUPPLYVOLTAGE_ERROR_FREQ_FROMTO);
				return false;
			}
			return true;
		}
		#endregion
	}
}
