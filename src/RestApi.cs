/*
 * Sends form-encoded POST requests to one fixed server and parses each reply as a JSON object.
 * checkUpdateVersion and reqVerify send the same identity fields, with checkUpdateVersion adding
 * version, mode and MAC address. Both turn any failure into a null return.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Windows.Forms;

namespace LANVITO
{
    class RestApi
    {
        private static string SERVERADDR = "https://api.taxhub.example";

        public static JObject checkUpdateVersion( string userid1, string userid2, string pbid, string versionname, string macaddr)
        {
            // This changes a process-wide setting for connections opened afterwards, and it sits
            // outside the try, so it runs even when the request later fails.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            try
            {
                RestClient client = new RestClient(SERVERADDR);
                RestRequest request = new RestRequest("/api/version/cytevel/_pc");
                request.AddHeader("Accept", "application/json");
                request.AddParameter("modeluuid", "YOUR_MODEL_UUID");
                // The userid parameter takes the second id unless it is empty; for example,
                // userid1 "a" with userid2 "" sends userid "a". Both raw ids are sent as well. A
                // null userid2 throws here and ends up as a null return.
                if(userid2.Length==0)
                {
                    request.AddParameter("userid", userid1);
                }
                else
                {
                    request.AddParameter("userid", userid2);
                }
                request.AddParameter("userid1", userid1);
                request.AddParameter("userid2", userid2);
                request.AddParameter("pbid", pbid);
                request.AddParameter("versionname", versionname);
                request.AddParameter("mode", "latest");
                request.AddParameter("macaddr", macaddr);
                
                IRestResponse response = client.Post(request);

                // An unreachable server, a null or empty body, or a reply that is not a JSON
                // object throws into the catch and comes back as null, so callers must check for
                // null.
                return JObject.Parse(response.Content.ToString());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static JObject reqVerify(string userid1,string userid2, string pbid)
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            try
            {
                RestClient client = new RestClient(SERVERADDR);
                RestRequest request = new RestRequest("/api/version/cytevel/verify");
                request.AddHeader("Accept", "application/json");
                request.AddParameter("modeluuid", "YOUR_MODEL_UUID");
                // Picks userid the same way as checkUpdateVersion but then sends only the ids and
                // pbid, with no version, mode or MAC address.
                if (userid2.Length == 0)
                {
                    request.AddParameter("userid", userid1);
                }
                else
                {
                    request.AddParameter("userid", userid2);
                }
                request.AddParameter("userid1", userid1);
                request.AddParameter("userid2", userid2);
                request.AddParameter("pbid", pbid);

                IRestResponse response = client.Post(request);

                return JObject.Parse(response.Content.ToString());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void reqAuth(string userid, string password, string deviceuuid, string pgmuuid)
        {
            RestClient client = new RestClient(SERVERADDR);
        }

        public static void sendNoImage(string filename)
        {
            RestClient client = new RestClient(SERVERADDR);
        }

        public static string reqUuid( string uuid, bool is_selected)
        {
            string result = "0000";
            RestClient client = new RestClient(SERVERADDR);
            return result;
        }
    }
}
