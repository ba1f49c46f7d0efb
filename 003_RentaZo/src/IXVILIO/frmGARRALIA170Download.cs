/*
 * Downloads recorded data from a GARRALIA170 device over a chosen serial port and saves it. The
 * constructor fills the port list from the communication object and preselects the saved default
 * port. The download button opens that port and checks the device's serial number against the sync
 * log. It then runs the transfer behind a progress dialog, and a download-mode sync object scans
 * the resulting file and saves it, collecting new category IDs through an event. The port is
 * closed only when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace RentaZo.IXVILIO
{
  public partial class frmGARRALIA170Download : Form
  {
    /// <summary>
    /// Callers can subscribe to ImportComplete; the constructor attaches an empty handler, so the
    /// event always has at least one subscriber.
    /// </summary>
    public delegate void ImportCompleted(List<string> CategoryIDs);
    public event ImportCompleted ImportComplete;
    private void IXVILIO_ImportCompleted(List<string> CategoryIDs)
    {
    }

    /// <summary>
    /// Localized message texts come from this manager, looked up by key with the shared current UI
    /// culture.
    /// </summary>
    System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.IXVILIO.GARRALIA170Strings", Assembly.GetExecutingAssembly());
    /// <summary>
    /// Filled by a_GARRALIA170Sync_NewCategoryAdded during a save and emptied at the start of every
    /// download click.
    /// </summary>
    List<string> _CategoryIDs = new List<string>();

    GARRALIA170Communication m_ixvilio;
    public enum TransferState
    {
      InProgress,
      Completed,
    }
    private TransferState m_TransferState;
    private string m_TransferMsg;

    /// <summary>
    /// Set to Completted only after a download-mode save; any other outcome leaves it unchanged.
    /// </summary>
    private RentaZo.Base_Classes.BLShared.UIStatus _CurrentStatus;
    public RentaZo.Base_Classes.BLShared.UIStatus CurrentStatus
    {
      get { return _CurrentStatus; }
    }

    public frmGARRALIA170Download()
    {
      InitializeComponent();

      //enumerate serial ports
      m_ixvilio = new GARRALIA170Communication();
      System.Collections.Specialized.StringCollection strCollection = m_ixvilio.AvailableSystemPorts;
      foreach (string port in strCollection)
      {
        combo_SerialPorts.Items.Add(port);
      }
      //set combo serial ports with saved setting
      RentaZo.SystemConfig.SysConfigBusinessLogic sysCfg = new RentaZo.SystemConfig.SysConfigBusinessLogic();
      string strSetting = sysCfg.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort);
      // FindString returns -1 when no item starts with the saved setting, which leaves the combo
      // with no selection.
      int location = combo_SerialPorts.FindString(strSetting);
      combo_SerialPorts.SelectedIndex = location;
      ImportComplete += new ImportCompleted(IXVILIO_ImportCompleted);
    }

    private void DisableButtons()
    { btn_Download.Enabled = false; }

    private void btn_Download_Click(object sender, EventArgs e)
    {
      _CategoryIDs.Clear();
      m_ixvilio.OpenPort((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex]);
      if (m_ixvilio.p_PortState == GARRALIA170Communication.PortState.Opened)
      {
        m_TransferState = TransferState.InProgress;
        m_TransferMsg = null;

        GARRALIA170Sync clsGARRALIA170Sync = new GARRALIA170Sync(GARRALIA170Sync.TransferDirection.Download);

        ProgressDialog progress = new ProgressDialog();

        try
        {
          // Wires the two objects both ways: the communication object reports setup, progress and
          // completion to the dialog, and the dialog's cancel calls back into CancelTransfer.
          m_ixvilio.m_DelegateUpdateProgressBar = 
            new DelegateUpdateProgressBar(progress.UpdateProgressBar);
          m_ixvilio.m_DelegateTransferCompleted = 
            new DelegateTransferCompleted(progress.TransferCompleted);
          m_ixvilio.m_DelegateSetupProgressBar =
            new DelegateSetupProgressBarSync170(progress.SetupProgressBar);
          progress.m_DelegateCancelTransfer = new DelegateCancelTransfer(m_ixvilio.CancelTransfer);

          int serialnumber = m_ixvilio.ReadSernum();
          //check if serial number exists in sync log. If not, then throw an error. 
          //Only allow download if device has been uploaded previously.
          RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic synclog = new RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic();
          // Throwing here lands in the catch below, so the user sees the localized message and the
          // finally closes the not-yet-shown progress dialog.
          if(!synclog.IsLogRecordExistsWithDevice(serialnumber))
          {
            Log.Instance.LogMsg(string.Format("Cannot download data because no upload has been done from that UAS instance."),Log.Level.Verbose);            
            throw new Exception(string.Format(_ResManager.GetString("String11",Base_Classes.BLShared.CurrentUICulture)));
          }

          progress.Show();
          Invalidate();
          //repaint first before 
          Application.DoEvents();

          m_ixvilio.Download();
          // Spins on the UI thread, pumping messages so the progress dialog repaints and its
          // cancel stays clickable, until the communication object reports Completed.
          while (m_ixvilio.p_TransferState != GARRALIA170Communication.TransferState.Completed)
          {
            Application.DoEvents();
          }

          // A null transfer message means the transfer ended without error; any text selects the
          // error box instead.
          if (m_ixvilio.p_TransferMsg == null)
          {
            String strMsg = string.Empty;
            // Data is only parsed and saved by a download sync. In any other mode the success box
            // shows with an empty detail and CurrentStatus is unchanged.
            if (clsGARRALIA170Sync.p_mode == GARRALIA170Sync.TransferDirection.Download)
            {
              clsGARRALIA170Sync.m_DelegateSetupProgressBar =
                new DelegateSetupProgressBarSync170(progress.SetupProgressBar);
              // ScanFile is given a fixed path under the all-users public folder.
              clsGARRALIA170Sync.ScanFile(Base_Classes.BLShared.GetAllUsersPublicFolder() + "\\Documents" + "\\GARRALIA" + "\\UAS" + "\\~IXVILIO.bin");
              clsGARRALIA170Sync.printListsToDebug();
              // Subscribed before SaveDownloadedData so every category added while saving is
              // recorded in _CategoryIDs; each click uses a new sync object, so handlers do not
              // pile up.
              clsGARRALIA170Sync.NewCategoryAdded += new GARRALIA170Sync.AddNewCategory(a_GARRALIA170Sync_NewCategoryAdded);
              strMsg = clsGARRALIA170Sync.SaveDownloadedData(serialnumber);
              _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
            }

            MessageBox.Show(_ResManager.GetString("String12",Base_Classes.BLShared.CurrentUICulture) + strMsg,
              _ResManager.GetString("String13",Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          { 
            MessageBox.Show(_ResManager.GetString("String14",Base_Classes.BLShared.CurrentUICulture),
              _ResManager.GetString("String15",Base_Classes.BLShared.CurrentUICulture), 
              MessageBoxButtons.OK, MessageBoxIcon.Error); 
          }
        }
        catch (Exception err)
        {
          MessageBox.Show(err.Message);
        }
        finally
        {
          progress.Close();
        }
      }
      else
      { 
        // Reached when OpenPort did not leave the port Opened; the port name is appended to the
        // message.
        MessageBox.Show(_ResManager.GetString("String16",Base_Classes.BLShared.CurrentUICulture) + combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex],
          _ResManager.GetString("String17",Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error); 
      }
    }

    void a_GARRALIA170Sync_NewCategoryAdded(int CategoryID)
    {
      _CategoryIDs.Add(CategoryID.ToString());
    }

    private void frmGARRALIA170Download_FormClosed(object sender, FormClosedEventArgs e)
    {
      // The port opened by a download click stays open between clicks and is released here.
      m_ixvilio.ClosePort();
    }

    private void TransferCompleted(
      TransferState state,
      String msg
      )
    {
      m_TransferState = state;
      m_TransferMsg = msg;
    }
  }
}
