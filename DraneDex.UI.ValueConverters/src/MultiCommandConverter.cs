/*
 * Combines several bound commands into one CommandHandler<object>. Convert copies the bound values
 * into a list, and two closures over that list make up the compound command. Executing runs every
 * CommandHandler<object> and then every CommandHandler with the same parameter, and the command
 * can execute only when all of them can. Values of other types are ignored, and ConvertBack yields
 * null.
 */
using DraneDex.Helpers.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class MultiCommandConverter : IMultiValueConverter
    {
        #region Converter member
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The closures capture this list, so each Convert call produces a fresh handler over
            // the values of that binding pass.
            var handlers = new List<object>();
            handlers.AddRange(values);
            return new CommandHandler<object>
            {
                CanExecuteFunc = GetCompoundCanExecute(handlers),
                CommandAction = GetCompoundExecute(handlers)
            };
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion

        #region Private members 

        private static Action<object> GetCompoundExecute(IList<object> value)
        {
            return parameter =>
            {
                //ReSharper disable once LoopCanBeConvertedToQuery
                //ReSharper disable once ForeachCanBeConvertedToQueryUsingAnotherGetEnumerator
                //ReSharper disable once PossibleMultipleEnumeration                
                foreach (var command in value.OfType<CommandHandler<object>>())
                {
                    command.Execute(parameter);
                }
                //ReSharper disable once LoopCanBeConvertedToQuery
                //ReSharper disable once ForeachCanBeConvertedToQueryUsingAnotherGetEnumerator
                //ReSharper disable once PossibleMultipleEnumeration                
                foreach (var command in value.OfType<CommandHandler>())
                {
                    command.Execute(parameter);
                }
            };
        }

        private static Func<bool> GetCompoundCanExecute(IList<object> value)
        {
            return () =>
            {
                // The non-short-circuit & calls every CanExecuteFunc even after one returns false.
                // The seed true makes a kind with no handlers count as enabled.
                var cmdGenericEnabled = value.OfType<CommandHandler<object>>().Aggregate(true,
                    (current, command) => current & command.CanExecuteFunc());

                var cmdEnabled = value.OfType<CommandHandler>().Aggregate(true,
                    (current, command) => current & command.CanExecuteFunc());

                // Both kinds must agree: values [A can, B cannot] give false, and an empty list
                // gives true.
                return cmdGenericEnabled & cmdEnabled;
            };
        }
        #endregion
    }
}
