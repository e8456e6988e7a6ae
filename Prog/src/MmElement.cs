/*
 * Pairs a caption with a numeric key, a display color and an optional integer token.
 */
namespace Prog
{
    public class MmElement
    {
        public readonly string Caption;

        public System.Drawing.Color color;

        public double key;
        public int token;

        /// <summary>
        /// Leaves token at its default of zero; the other constructor also sets it.
        /// </summary>
        public MmElement(string caption, double ki, System.Drawing.Color c)
        {
            Caption = caption;
            key = ki;
            color = c;
        }

        public MmElement(string caption, double ki, int tk, System.Drawing.Color c)
        {
            Caption = caption;
            key = ki;
            color = c;
            token = tk;
        }

        /// <summary>
        /// Produces "caption, key", with the key formatted by double.ToString under the current
        /// culture.
        /// </summary>
        public override string ToString()
        {
            return Caption + ", " + key.ToString();
        }

    }
}
