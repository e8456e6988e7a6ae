namespace Controls
{
    /// <summary>
    /// One symbol of the DMA crossover reply: its two moving averages on the report date
    /// (DMAReq.getdate) and on the day before (DMAReq.getpdate), as the server sent them.
    /// </summary>
    public class DMACross
    {
        public int token;
        public string Dma1;
        public string Dma2;
        public string PDma1;
        public string PDma2;

        public DMACross(int tok, string dma1, string dma2, string pdma1, string pdma2)
        {
            token = tok;
            Dma1 = dma1;
            Dma2 = dma2;
            PDma1 = pdma1;
            PDma2 = pdma2;
        }
    }
}
