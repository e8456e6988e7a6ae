namespace Evviro
{
    /// <summary>
    /// An index name and its mapped tokens, as TopStksHomePage.BuildIndexList's query carries them.
    /// </summary>
    internal class z<T1, T2>
    {
        public readonly T1 t;
        public readonly T2 idxTokens;

        public z(T1 t, T2 idxTokens)
        {
            this.t = t;
            this.idxTokens = idxTokens;
        }
    }
}
