namespace ServiceManager
{
    /// <summary>
    /// A UI change that a worker thread hands to the form through Invoke.
    /// </summary>
    public delegate void uiChangeOnSuccess();

    /// <summary>
    /// A change of the custom services table for the server with the given key, through Invoke.
    /// </summary>
    public delegate void tableLayOutAdding(string key);
}
