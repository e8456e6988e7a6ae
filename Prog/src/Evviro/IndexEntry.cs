namespace Evviro
{
    /// <summary>
    /// An index name and its mapped tokens, as TopStksHomePage.BuildIndexList's query carries them.
    /// </summary>
    internal class IndexEntry<TName, TTokens>
    {
        public readonly TName name;
        public readonly TTokens idxTokens;

        public IndexEntry(TName name, TTokens idxTokens)
        {
            this.name = name;
            this.idxTokens = idxTokens;
        }
    }
}
