namespace EmptyKeys.UserInterface.Generated
{
    /// <summary>
    /// Resource dictionary the views merge into their resources; one shared instance.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public sealed class DataTemplatesStoreBlock : ResourceDictionary
    {
        public static DataTemplatesStoreBlock Instance { get; } = new DataTemplatesStoreBlock();
    }
}
