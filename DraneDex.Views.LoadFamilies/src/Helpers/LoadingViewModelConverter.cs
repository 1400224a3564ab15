/*
 * Turns the model objects of the loading tree into view models for binding, one type check at a
 * time. Anything else, including null, passes through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;
using DraneDex.Views.LoadFamilies.ViewModels;

namespace DraneDex.Views.LoadFamilies.Helpers
{
    /// <summary>
    /// Wraps a group, family or type of the window's tree in its view model, which holds its
    /// commands.
    /// </summary>
    public class LoadingViewModelConverter : IValueConverter
    {
        /// <summary>
        /// A new view model is made on every conversion, so any state it holds does not survive the
        /// binding converting again. An object that matches several interfaces gets the first
        /// matching case.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case IGroupLoading groupLoading:
                    return new GroupViewModel(groupLoading);
                case IFamilyLoading familyLoading:
                    return new FamilyLoadingViewModel(familyLoading);
                case ITypeLoading typeLoading:
                    return new TypeLoadingViewModel(typeLoading);
                default:
                    return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
