/*
 * Builds a connection target from the selected interface tab, sends it an identity query and shows
 * the result in the read-only model, serial, firmware and MAC fields. The field m_CommTarget is
 * the shared state. The constructor may seed it, and SetTargetInfo replaces it after every check.
 * Register hands it to the owner window, while Cancel closes it and sets it to null. On load, the
 * interface type of an existing target picks the starting tab. A LAN check tries port 3300 first
 * and repeats on port 23 when the identity query fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using EvnoVia;
using PowerMeasurementSoftware;

namespace PW_PowerMeasurementSoftware
{
    public partial class AddDlgForPMS : Form
    {
        enum IF_TYPE
        {
            IF_NONE  = 0,
            IF_LAN   = 1,
            IF_SERIAL = 2,
            IF_GPIB  = 3
        };

        
        /// <summary>
        /// Holds the target from the last check, or the one passed in. The owner receives it only
        /// through btnRegist_Click. It is null after Cancel.
        /// </summary>
        public CCommTarget m_CommTarget;

        /// <summary>
        /// Set once by the constructor and read only in AddDlg_Load.
        /// </summary>
        private OPTION m_Option;

        /// <summary>
        /// LAN port used for the first identity query in do_check.
        /// </summary>
        int LanPortNo = 3300;
        /// <summary>
        /// Used only when the query on LanPortNo returns false.
        /// </summary>
        int LanPortNo_Pw6001 = 23;

        /// <summary>
        /// HasFlag tests bits, so with NONE = 0 and DISP_GPIB_BOARD_NO = 1, only DISP_GPIB_BOARD_NO
        /// turns on the board-number controls.
        /// </summary>
        public enum OPTION
        {
            NONE,
            DISP_GPIB_BOARD_NO,
        }

        /// <summary>
        /// An empty id hides the index box in SetTargetInfo. A null target is replaced there by a
        /// new CCommTarget.
        /// </summary>
        public AddDlgForPMS(string id, CCommTarget target = null, OPTION option = OPTION.NONE )
        {
            this.InitializeComponent();
            this.txtBxIndexNo.Text = id;
            m_CommTarget = target;
            m_Option = option;
        }

        private void AddDlg_Load(object sender, EventArgs e)
        {
            // Runs before SetTargetInfo, so a COM target's saved baud rate can override this
            // default.
            this.cmbBaudRate.SelectedIndex = 1;

            // With update_target false, the MAC comes from the stored inf3 rather than from the
            // interface.
            this.SetTargetInfo(m_CommTarget, false);
            // m_CommTarget is never null here, because SetTargetInfo creates one when none was
            // passed in.
            IComm ci = m_CommTarget.GetIf(); ;
            if (ci != null)
            {
                string type = m_CommTarget.GetIf().GetOptionString("TYPE");
                switch (type)
                {
                    case "LAN":
                        this.tabIfSelect.SelectTab("tabLan");
                        break;
                    case "GPIB":
                        this.tabIfSelect.SelectTab("tabGpib");
                        break;
                    case "COM":
                        this.tabIfSelect.SelectTab("tabSerialPort");
                        break;
                    default:
                        this.tabIfSelect.SelectTab("tabLan");
                        break;
                }
            }
            // Must run after SelectTab. Selecting the GPIB tab raises tabIfSelect_Selected, which
            // hides the board-number controls while m_Shift is false, and these two lines override
            // that.
            bool disp_board_no = m_Option.HasFlag(OPTION.DISP_GPIB_BOARD_NO);
            this.lblBoardNo.Visible = disp_board_no;
            this.numtxtbxBoardNo.Visible = disp_board_no;
        }
        protected override void WndProc(ref Message m)
        {
            // Dropping double-clicks on the title bar stops them from maximizing or restoring the
            // fixed dialog.
            if (m.Msg == 0x00A3) //WM_NCLBUTTONDBLCLK
            {
                // swallow this message
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Replaces m_CommTarget, fills the identity fields and restores the interface fields from
        /// m_CommSetting. inf1 holds the IP, GPIB address or port name, and inf2 holds the board
        /// number or baud rate.
        /// </summary>
        private void SetTargetInfo(CCommTarget target, bool update_target = true)
        {
            IComm ci = null;
            if (target == null)
            {
                m_CommTarget = new CCommTarget();
            }
            else
            {
                m_CommTarget = target;
                ci = m_CommTarget.GetIf();
            }

            if (String.IsNullOrEmpty(this.txtBxIndexNo.Text))
            {
                this.txtBxIndexNo.Visible = false;
                this.lblIndexNo.Visible = false;
            }

            // The three parts are always joined with spaces, so an empty OptionString leaves a
            // trailing space.
            string model_name = m_CommTarget.m_IdnData.Maker;
            model_name += " "+ m_CommTarget.m_IdnData.ModelName;
            model_name += " "+ m_CommTarget.m_IdnData.OptionString;
            this.txtbxModelName.Text = model_name;
            this.txtbxSerialNo.Text = m_CommTarget.m_IdnData.SerialNo;
            this.txtbxFarmVersion.Text = m_CommTarget.m_IdnData.FarmVersion;
            // Cleared first so that only a LAN target shows a MAC.
            this.txtbxMacAddress.Text = String.Empty;
            // Rebuilding the list selects the first port, which the COM case below then overrides
            // when the saved port exists.
            this.BuildComPortList();

            if (ci != null)
            {
                // interface type
               string type = ci.GetOptionString("TYPE");

                switch (type)
                {
                    case "LAN":
                        this.SetIpAddressString(m_CommTarget.m_CommSetting.inf1);
                        // After a check (update_target true), the MAC is read from the live
                        // interface of the checked target.
                        this.txtbxMacAddress.Text = (update_target) ? target.GetIfOptionString("MAC") : m_CommTarget.m_CommSetting.inf3;
                        break;
                    case "GPIB":
                        this.numtxtbxBoardNo.Text = m_CommTarget.m_CommSetting.inf2;
                        this.txtbxGpibAddress.Text = m_CommTarget.m_CommSetting.inf1;
                        break;
                    case "COM":
                        int idx = 0;
                        // If the saved port is no longer present, the first listed port stays
                        // selected.
                        if (this.cmbbxComPort.Items.Contains(m_CommTarget.m_CommSetting.inf1))
                        {
                            idx = this.cmbbxComPort.Items.IndexOf(m_CommTarget.m_CommSetting.inf1);
                            this.cmbbxComPort.SelectedIndex = idx;
                        }
                        this.cmbBaudRate.Text = m_CommTarget.m_CommSetting.inf2;
                        break;
                    default:
                        Console.WriteLine("AddDlg.SetTargetInfo: EllegalIf {0}", type);
                        break;
                }
            }
        }


        public string GetIpAddressString()
        {
            // Does no validation, so four empty boxes give "...".
            string ip_address = txtbxIpAddr0.Text + "." + txtbxIpAddr1.Text + "." + txtbxIpAddr2.Text + "." + txtbxIpAddr3.Text;
            return ip_address;
        }


        /// <summary>
        /// Splits on dots. For "192.168.1", three boxes are set, then words[3] throws and the error
        /// is only logged. Parts after the fourth are ignored.
        /// </summary>
        public void SetIpAddressString(string ip_address)
        {
            try
            {
                char[] delimiterChars = { '.' };
                string[] words = ip_address.Split(delimiterChars);

                txtbxIpAddr0.Text = words[0];
                txtbxIpAddr1.Text = words[1];
                txtbxIpAddr2.Text = words[2];
                txtbxIpAddr3.Text = words[3];
            }
            catch (Exception ex)
            {
                Console.WriteLine("AddDlg.SetIpAddressString: err: {0} ", ex);
            }
        }

        public string GetComPortString()
        {
            string com_port = "";
            // "3" becomes "COM3", and "COM3" stays unchanged.
            if (cmbbxComPort.Text.IndexOf("COM") != 0)
            {
                com_port = "COM" + cmbbxComPort.Text;
            }
            else
            {
                com_port = cmbbxComPort.Text;
            }

            return com_port;
        }

        public int GetComBaudRateValue()
        {
            // Throws when nothing is selected. Inside do_check, that exception is caught and
            // logged.
            return int.Parse(cmbBaudRate.SelectedItem.ToString());
        }


        private void BuildComPortList()
        {
            cmbbxComPort.Items.Clear();
            string[] comlist = System.IO.Ports.SerialPort.GetPortNames();
            
            cmbbxComPort.Items.AddRange(comlist);
            if (comlist.Length > 0)
                cmbbxComPort.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a fresh target for every check. The finally block always passes it to
        /// SetTargetInfo, even after an exception or a failed query, so m_CommTarget and the
        /// displayed fields always reflect this attempt.
        /// </summary>
        private void do_check()
        {
            CCommTarget target = new CCommTarget();
            {
                try
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    switch ( this.tabIfSelect.SelectedTab.Name )
                    {
                        case "tabLan":
                            target.SetLanIf( this.GetIpAddressString(), LanPortNo );
                            break;
                        case "tabGpib":
                            target.SetGpibIf( this.numtxtbxBoardNo.Text, this.txtbxGpibAddress.Text );
                            break;
                        case "tabSerialPort":
                            target.SetSerialPortIf( this.GetComPortString(), this.GetComBaudRateValue(), Parity.None, 8, StopBits.One);
                            break;
                        default:
                            Console.WriteLine("AddDlg.do_check:  {0} is not supprot interface.", this.tabIfSelect.SelectedTab.Name );
                            break;
                    }
                    if (!target.ExecIDN())
                    {
                        // Retries with the same address on LanPortNo_Pw6001. The result of the
                        // second query is not checked.
                        if (this.tabIfSelect.SelectedTab.Name == "tabLan")
                        {
                            target.SetLanIf(this.GetIpAddressString(), LanPortNo_Pw6001);
                            target.ExecIDN();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("AddDlg.do_check: err: {0} ", ex);
                }
                finally
                {
                    SetTargetInfo( target );
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        private void btnRegist_Click(object sender, EventArgs e)
        {
            // Only an owner of type PW_PowerMeasurementSoftware receives the target. Any other
            // owner just sees the dialog close with the OK result set in the designer.
            if (this.Owner is PW_PowerMeasurementSoftware)
            {
                PW_PowerMeasurementSoftware ow = (PW_PowerMeasurementSoftware)this.Owner;
                ow.m_CommTargetWork = this.m_CommTarget;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing the target and setting it to null keeps a checked connection from staying
            // open after Cancel.
            if (this.m_CommTarget != null)
            {
                this.m_CommTarget.Close();
                this.m_CommTarget = null;
            }
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
			this.txtbxIpAddr0.Text = String.Empty;
            this.txtbxIpAddr1.Text = String.Empty;
            this.txtbxIpAddr2.Text = String.Empty;
            this.txtbxIpAddr3.Text = String.Empty;
            this.txtbxMacAddress.Text = String.Empty;
            this.numtxtbxBoardNo.Text = String.Empty;
            this.txtbxGpibAddress.Text = String.Empty;
            this.cmbbxComPort.Text = String.Empty;
            this.txtbxModelName.Text = String.Empty;
            this.txtbxSerialNo.Text = String.Empty;
            this.txtbxFarmVersion.Text = String.Empty;
            // The baud rate, index number and m_Option are left as they are.
            this.m_CommTarget.Clear();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // The check blocks the UI thread, so the form is disabled and repainted first.
            this.Enabled = false;
            this.Refresh();

            // to make visible by refresh.
            System.Threading.Thread.Sleep( 100 );
            // The sleep and DoEvents give the disabled state time to paint before do_check starts.
            Application.DoEvents();

            this.do_check();
            this.Enabled = true;
            this.Refresh();
        }

        /// <summary>
        /// Updated by key events on the tab control. The GPIB board-number controls show only if
        /// Shift is held at the moment the GPIB tab is selected, for example by arrow keys.
        /// </summary>
        bool m_Shift;
        private void tabIfSelect_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == "tabGpib" && e.Action == TabControlAction.Selected)
            {
                this.lblBoardNo.Visible = m_Shift;
                this.numtxtbxBoardNo.Visible = m_Shift;
            }
        }

        private void tabIfSelect_KeyDown(object sender, KeyEventArgs e)
        {
            m_Shift = e.Shift;
        }

        private void tabIfSelect_KeyUp(object sender, KeyEventArgs e)
        {
            m_Shift = e.Shift;
        }
    }
}
