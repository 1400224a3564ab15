namespace DraneDex.Helpers.Revit.SharedParameters
{
    /// <summary>
    /// A GROUP row of a shared parameter file.
    /// </summary>
    public class SharedParameterGroup
    {
        public SharedParameterGroup(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }
    }
}
