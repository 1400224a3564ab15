using System.Windows.Controls;

namespace DraneDex.UI.DeviceManager.Views
{
    /// <summary>
    /// The device catalogue table; its host hands DevicesDataGrid and DevicesListBox to the
    /// table's view model.
    /// </summary>
    public partial class DevicesTableView : UserControl
    {
        public DevicesTableView()
        {
            InitializeComponent();
        }
    }
}
