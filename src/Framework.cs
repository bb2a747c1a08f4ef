namespace TextTo3D
{
    /// <summary>
    /// The program's side of the engines: the control engine keeps it as its Framework, the native
    /// engine takes it as its resource site and the file dialog as its string site.
    /// </summary>
    sealed class Framework : AppModule.IResSiteCli, HncBaseModule.IStringSiteCli
    {
    }
}
