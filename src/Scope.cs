namespace Imouto
{
    /// <summary>
    /// Who wrote a piece of script: System is the program itself.
    /// </summary>
    public enum Scope
    {
        System,
    }
}
