namespace Imouto
{
    /// <summary>
    /// One tag of an ImoutoScript, such as \_a[play,FILE]: its name (_a) and its arguments.
    /// </summary>
    public class ImoutoScriptTag
    {
        string name;
        string[] arguments;

        public ImoutoScriptTag(string name, string[] arguments)
        {
            this.name = name;
            this.arguments = arguments;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string[] Arguments
        {
            get
            {
                return arguments;
            }
        }
    }
}
