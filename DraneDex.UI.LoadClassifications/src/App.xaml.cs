using System.Windows;

namespace DraneDex.UI.LoadClassifications
{
    public partial class App : Application
    {
    }
}
