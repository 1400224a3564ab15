using System.Windows;
using System.Windows.Media;

namespace DraneDex.Resources.View.Base
{
    /// <summary>
    /// Conductor colours (L1 brown, L2 black, L3 grey, N blue, PE green) and dash patterns of wires.
    /// All are frozen, so they can be shared between views and threads.
    /// </summary>
    public static class WireStrokes
    {
        public static Brush L1Brush { get; } = Frozen(new SolidColorBrush(Colors.SaddleBrown));
        public static Brush L2Brush { get; } = Frozen(new SolidColorBrush(Colors.Black));
        public static Brush L3Brush { get; } = Frozen(new SolidColorBrush(Colors.Gray));
        public static Brush NBrush { get; } = Frozen(new SolidColorBrush(Colors.Blue));
        public static Brush PeBrush { get; } = Frozen(new SolidColorBrush(Colors.Green));

        public static DoubleCollection PeDashArray { get; } = Frozen(new DoubleCollection { 4, 2 });
        public static DoubleCollection SolidDashArray { get; } = Frozen(new DoubleCollection());

        private static T Frozen<T>(T freezable) where T : Freezable
        {
            freezable.Freeze();
            return freezable;
        }
    }
}
