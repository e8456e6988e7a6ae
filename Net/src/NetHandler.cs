/*
 * Abstract base whose Start takes the hosts, a port and a level.
 */
namespace Net
{
    public abstract class NetHandler
    {
        public abstract void Start(string[] host,int port,int level);        
    }
}
