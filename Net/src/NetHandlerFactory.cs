/*
 * Factory that returns a new HttpHandler, typed as NetHandler, on each call.
 */
namespace Net
{
    public class NetHandlerFactory
    {
        
        public static NetHandler GetHTTPHandler()
        {
            return new HttpHandler();
        }
    }
}
