using System.Windows;
using DraneDex.ServicePrograms.Logger;


namespace DraneDex.UI.CopyRoomsAndSpaces
{
    /// <summary>
    /// Interaktionslogik für "App.xaml"
    /// </summary>
    public partial class App : Application
    {

    }


}
