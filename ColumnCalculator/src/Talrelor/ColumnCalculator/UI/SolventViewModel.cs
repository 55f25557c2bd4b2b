namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// A solvent the service knows, by name. Two solvents with one name are equal, so a solvent line
    /// read back from storage matches its entry in the list of available solvents.
    /// </summary>
    public class SolventViewModel : ViewModelBase
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { this.SetProperty(ref name, value, "Name"); }
        }

        public override bool Equals(object obj)
        {
            SolventViewModel other = obj as SolventViewModel;
            return other != null && other.Name == this.Name;
        }

        public override int GetHashCode()
        {
            return name == null ? 0 : name.GetHashCode();
        }
    }

    /// <summary>
    /// Makes the view model of a solvent the service names.
    /// </summary>
    public static class SolventFactory
    {
        public static SolventViewModel Create(string solventName)
        {
            return new SolventViewModel { Name = solventName };
        }
    }
}
