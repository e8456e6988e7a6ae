/*
 * Computes put/call ratios over sets of option tokens. Each private counter keeps only tokens
 * whose traded volume or open interest parses as positive. It sorts them by whether the option
 * type string starts with "C" or "P" and adds up their contract counts. It returns puts divided by
 * calls, or 0 when calls total 0. The public methods either look up an underlying's options
 * through Symbols.UnderlyingOptions or take a token list; the ref variants also hand back the call
 * and put totals.
 */
using System;
using System.Collections.Generic;
using Data;

namespace Controls
{
    public class Putcallratios
    {  
        /// <summary>
        /// Returns 0 both when the underlying has no option list and when it has no counted calls,
        /// so callers cannot tell these cases apart.
        /// </summary>
        public float DisplayPutCallRatio(int t)
        {

            List<int> allextokens = Symbols.Symbols.UnderlyingOptions(t);
            
            if (allextokens == null)
            {
                return 0;
            }
            
            float ratio = Getratio(allextokens);
            return ratio;
        }

        public float DisplayPutCallRatiolist(List<int> t)
        {
            List<int> allextokens = t;
            if (allextokens == null)
            {
                return 0;
            }
            float ratio = Getratio(allextokens);
            return ratio;
        }

        /// <summary>
        /// Param is matched case-insensitively: "oi" counts open interest, and anything else,
        /// including "volume", counts volume. Param must not be null.
        /// </summary>
        public float OptionchainDisplayPutCallRatiolist(List<int> t,string Param)
        {
            float ratio=0;
            List<int> allextokens = t;
            if (allextokens == null)
            {
                return 0;
            }
            switch (Param.ToLower())
            {
                case "volume":
                    ratio = Getratio(allextokens);
                    break;

                case "oi":
                    ratio = Getratiooi(allextokens);
                    break;

                default:
                    ratio = Getratio(allextokens);
                    break;
            }
            
            return ratio;
        }

        /// <summary>
        /// Example: counted calls of 200 and puts of 150 give 0.75. Tokens whose type starts with
        /// neither letter are skipped.
        /// </summary>
        private float Getratio(List<int> tokens)
        {
            FunctionsUtil ft = new FunctionsUtil();
           
            float ratio = 0;
             int call = 0, put = 0;
             for (int i = 0; i < tokens.Count; i++)
             {
                 // int.Parse throws on text that is not an integer, which ends the whole
                 // calculation instead of skipping the token.
                 if (int.Parse(Symbol.Value(tokens[i], "SYMBOL_TOTVOL")) > 0)
                 {
                     string OP = Symbols.Symbols.OPType(tokens[i]);
                     if (OP.StartsWith("C"))
                     {
                         call = call + ft.GetContract(tokens[i]);
                     }
                     else if (OP.StartsWith("P"))
                     {
                         put = put + ft.GetContract(tokens[i]);
                     }
                 }
             }
             // Avoids dividing by zero: no calls yields 0 even when puts were counted.
             if (call != 0)
             {
                 ratio = (float)put / (float)call;
             }
            return ratio;       
        }

        /// <summary>
        /// Works like the volume count but filters on open interest and counts with GetoiContract.
        /// </summary>
        private float Getratiooi(List<int> tokens)
        {
            FunctionsUtil ft = new FunctionsUtil();

            float ratio = 0;
            int call = 0, put = 0;
            for (int i = 0; i < tokens.Count; i++)
            {
                if (int.Parse(Symbol.Value(tokens[i], "SYMBOL_OI")) > 0)
                {
                    string OP = Symbols.Symbols.OPType(tokens[i]);
                    if (OP.StartsWith("C"))
                    {
                        call = call + ft.GetoiContract(tokens[i]);
                    }
                    else if (OP.StartsWith("P"))
                    {
                        put = put + ft.GetoiContract(tokens[i]);
                    }
                }
            }
            if (call != 0)
            {
                ratio = (float)put / (float)call;
            }
            return ratio;
        }

        
        /// <summary>
        /// Adds onto the caller's call and put values instead of resetting them, so the ratio
        /// includes whatever they already held. Example: call 100 and put 0 are passed in, and the
        /// tokens add 100 calls and 50 puts, giving 50 / 200 = 0.25. Counts come from the
        /// NO_CONTRACT value; text that fails to parse adds 0.
        /// </summary>
        private float Getratiooi(List<int> tokens, ref int call, ref int put)
        {
           
            FunctionsUtil ft = new FunctionsUtil();
            
            float ratio = 0;
            int calctcnt;

            for (int i = 0; i < tokens.Count; i++)
            {
                if (int.Parse(Symbol.Value(tokens[i], "SYMBOL_TOTVOL")) > 0)
                {
                    string OP = Symbols.Symbols.OPType(tokens[i]);
                    int.TryParse(Symbol.Value(tokens[i], "NO_CONTRACT"), out calctcnt);
                    if (OP.StartsWith("C"))
                    {
                        call = call + calctcnt;
                    }
                    else if (OP.StartsWith("P"))                       
                    {
                        put = put + calctcnt;
                    }
                }
            }
            if (call != 0)
            {
                ratio = (float)put / (float)call;
            }
            return ratio;
        }

        /// <summary>
        /// Accumulates into the caller's counters in the same way as the other ref variant, using
        /// GetContract for each counted token.
        /// </summary>
        private float Getratio(List<int> tokens, ref int call, ref int put)
        {
            FunctionsUtil ft = new FunctionsUtil();
            
            float ratio = 0;
            for (int i = 0; i < tokens.Count; i++)
            {
                if (int.Parse(Symbol.Value(tokens[i], "SYMBOL_TOTVOL")) > 0)
                {
                    string OP = Symbols.Symbols.OPType(tokens[i]);
                    if (OP.StartsWith("C"))
                    {
                        call = call + ft.GetContract(tokens[i]);
                    }
                    else if (OP.StartsWith("P"))
                    {
                        put = put + ft.GetContract(tokens[i]);
                    }
                }
            }
            if (call != 0)
            {
                ratio = (float)put / (float)call;
            }

            return ratio;
        }

        /// <summary>
        /// call and put come back increased by the counted contracts. When the underlying has no
        /// option list they stay unchanged and 0 is returned.
        /// </summary>
        public float DisplayPutCallRatios(int tok, ref int call,ref int put)
        {
            List<int> allextokens = Symbols.Symbols.UnderlyingOptions(tok);
                       
            if (allextokens == null)
            {
                return 0;
            }
            
            float ratio = Getratio(allextokens,ref  call,ref  put);
            return ratio;
        }

        /// <summary>
        /// Routes to the ref overload of Getratiooi; call and put are accumulated and returned in
        /// the same way.
        /// </summary>
        public float DisplayPutCallRatiosoi(int tok, ref int call, ref int put)
        {
            List<int> allextokens = Symbols.Symbols.UnderlyingOptions(tok);

            if (allextokens == null)
            {
                return 0;
            }

            float ratio = Getratiooi(allextokens, ref call, ref put);
            return ratio;
        }
    }
}
