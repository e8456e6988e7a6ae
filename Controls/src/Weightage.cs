/*
 * Immutable record holding a token with its weightage and beta, each set once in the constructor.
 */
namespace Controls
{
    public class Weightage
    {
       public readonly int Token;
       public readonly float weightage;
       public readonly float Beta;

       public Weightage(int t, float wta, float bet)
       {
           Token = t;
           weightage = wta;
           Beta = bet;
       }       
    }
}
