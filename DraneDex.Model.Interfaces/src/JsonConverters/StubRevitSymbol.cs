/*
 * A family symbol whose members are all settable auto-properties, Id included, so the reader can
 * assign every saved value. Nothing is computed and there are no methods.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.JsonConverters
{
   [ExcludeFromCodeCoverage]
   public class StubRevitSymbol : IRevitSymbol
   {
      #region Implementation of IElement

      public int Id { get; set; }
      public string Name { get; set; }

      #endregion

      #region Implementation of IRevitSymbol

      public string CodeFunction { get; set; }
      public string FamilyVersion { get; set; }
      /// <summary>
      /// Holds the reference exactly as assigned, or null if the saved data has none.
      /// </summary>
      public IRevitFamily RevitFamily { get; set; }

      #endregion

      #region Implementation of INotifyPropertyChanged

      public event PropertyChangedEventHandler PropertyChanged;

      #endregion
   }
}
