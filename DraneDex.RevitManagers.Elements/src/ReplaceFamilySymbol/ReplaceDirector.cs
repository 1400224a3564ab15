/*
 * Drives a replace builder through a fixed sequence: get or copy the family, edit it, reload it,
 * then retype the instance. Reordering breaks later steps, which read state the earlier steps set.
 */
namespace DraneDex.RevitManagers.Elements.ReplaceFamilySymbol
{
    public class ReplaceDirector
    {
        private readonly AbstractReplaceBuilder _replaceBuilder;
        
        public ReplaceDirector(AbstractReplaceBuilder replaceBuilder)
        {
            _replaceBuilder = replaceBuilder;
        }

        public void ReplaceFamilySymbol()
        {
            _replaceBuilder.GetFamily();
            _replaceBuilder.OpenFamily();
            _replaceBuilder.GetGeometryElements();
            _replaceBuilder.HideGeometryElements();
            _replaceBuilder.AddParameters();
            _replaceBuilder.AddSytaDorFamilies();
            _replaceBuilder.PlaceFamilyInstances();
            _replaceBuilder.CloseFamily();
            _replaceBuilder.ReplaceFamilySymbol();
            // Parameters are set after the retype, on the new type.
            _replaceBuilder.SetParameters();
        }
    }
}
