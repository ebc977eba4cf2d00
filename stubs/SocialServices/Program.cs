// Starts the social services stand-in (see ServiceStandIn.cs) and prints each request it answers:
//   mono SocialServicesStandIn.exe <port> [posts.xml]
// then run Shout with SHOUT_SERVICE_BASE_URL=http://127.0.0.1:<port>.
using System;
using System.Linq;
using System.Threading;

namespace SocialServices
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: SocialServicesStandIn <port> [posts.xml]");
                return 1;
            }

            var server = new ServiceStandIn(port, args.Length > 1 ? args[1] : null) { Log = Console.Out };
            Console.WriteLine("Social services stand-in listening on {0}; set SHOUT_SERVICE_BASE_URL={0}", server.BaseUrl);
            // The tokens that the Facebook and Instagram sign-in pages give, to paste into the program's
            // sign-in dialogs (Twitter signs in by PIN).
            foreach (var post in server.Posts.Where(p => p.Service == "facebook" || p.Service == "instagram")
                                             .GroupBy(p => p.Service + " " + p.Account).Select(g => g.First()))
            {
                Console.WriteLine("  {0} {1}: token {2}", post.Service, post.Account, ServiceStandIn.Token(post.Service, post.Account));
            }

            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
