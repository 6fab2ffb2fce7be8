// Stand-in for the game's server: an HTTP server on 127.0.0.1 that answers the API routes that
// Network_Base posts (<api path><route>/<platform>/<client version>) from a small in-memory player,
// and serves the master list, master files and asset bundles that SceneStartup downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GameServer
{
	using LitJson;
	using JsonData = LitJson.JsonData;

	// An answer with api.status -1 (or 0 for the outcomes that screens read from Code) and its code.
	public class ApiError : Exception
	{
		public int Status;
		public ENetworkCode Code;

		public ApiError(ENetworkCode code, string message, int status = -1) : base(message)
		{
			Code = code;
			Status = status;
		}
	}

	public class Server
	{
		public const string API_PATH = "taj/";
		public const string MASTER_PATH = "master/";
		public const string ASSETS_PATH = "assets/";
		public const string MOVIE_PATH = "movie/";

		private readonly int port_;
		private HttpListener listener_;
		private Thread thread_;
		private readonly object lock_ = new object();
		// The files served, by path: the master files, the asset bundles and the movies.
		private readonly Dictionary<string, byte[]> files_ = new Dictionary<string, byte[]>();

		public Master Master { get; private set; }
		public Routes Routes { get; private set; }
		// Each request line (method, path, answer status) goes here when set.
		public Action<string> Log;

		public Server(int port, string dataDir = null)
		{
			port_ = port;
			Master = new Master(dataDir ?? Path.Combine(AppContext.BaseDirectory, "data"));
			Routes = new Routes(this);
		}

		public string BaseUrl { get { return "http://127.0.0.1:" + port_ + "/"; } }
		public string ApiPath { get { return "127.0.0.1:" + port_ + "/" + API_PATH; } }
		public string MasterUrl { get { return BaseUrl + MASTER_PATH.TrimEnd('/'); } }

		public void Start()
		{
			// The request check hash is the client's own (EncryptionUtil), which reads the client
			// version through Network_Mng.Instance.
			if (Network_Mng.Instance == null) new UnityEngine.GameObject("GameServer").AddComponent<Network_Mng>();
			Dictionary<string, byte[]> master = new Dictionary<string, byte[]>(), assets = new Dictionary<string, byte[]>();
			Master.Build(master);
			Master.BuildAssets(assets);
			foreach (KeyValuePair<string, byte[]> f in master) files_[MASTER_PATH + f.Key] = f.Value;
			foreach (KeyValuePair<string, byte[]> f in assets) files_[ASSETS_PATH + f.Key] = f.Value;
			// The movies of the master's movie list, as blank placeholders.
			foreach (JsonData movie in Json.Items(Master.Table("movie"))) files_[MOVIE_PATH + Json.Str(movie, "fileName")] = new byte[0];
			listener_ = new HttpListener();
			listener_.Prefixes.Add(BaseUrl);
			listener_.Start();
			thread_ = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			thread_.Start();
		}

		public void Stop()
		{
			if (listener_ == null) return;
			listener_.Close();
			listener_ = null;
			thread_.Join(2000);
		}

		private void Loop()
		{
			HttpListener listener = listener_;
			while (listener != null && listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { break; }
				try { Handle(ctx); }
				catch (Exception e) { Write("error " + e.Message); }
				finally { ctx.Response.Close(); }
			}
		}

		private void Handle(HttpListenerContext ctx)
		{
			string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
			byte[] file;
			if (files_.TryGetValue(path, out file))
			{
				ctx.Response.OutputStream.Write(file, 0, file.Length);
				Write("GET /" + path + " 200");
				return;
			}
			if (!path.StartsWith(API_PATH) || ctx.Request.HttpMethod != "POST")
			{
				ctx.Response.StatusCode = 404;
				Write(ctx.Request.HttpMethod + " /" + path + " 404");
				return;
			}
			// <route>/<platform>/<client version>: the route is what comes before the last two parts.
			string[] parts = path.Substring(API_PATH.Length).Split('/');
			string route = string.Join("/", parts, 0, Math.Max(0, parts.Length - 2));
			string body;
			using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
			JsonData answer;
			lock (lock_) answer = Call(route, body, ctx.Request.Headers["X-Taj-Check"]);
			byte[] bytes = Encoding.UTF8.GetBytes(answer.ToJson());
			ctx.Response.ContentType = "application/json; charset=UTF-8";
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			JsonData api = answer["api"];
			Write("POST " + route + " status " + api["status"] + " code " + api["code"] + ((string)api["message"] != "" ? " " + api["message"] : ""));
		}

		/// <summary>
		/// One API call: the answer with its api and session blocks, from the route, the JSON body
		/// and the X-Taj-Check header that the client made from the body.
		/// </summary>
		public JsonData Call(string route, string body, string check)
		{
			Session session = null;
			JsonData answer;
			try
			{
				if (check != EncryptionUtil.getMd5Encryption(body)) throw new ApiError(ENetworkCode.JSON_PARSE_ERROR, "X-Taj-Check does not match the body");
				JsonData req;
				try { req = JsonMapper.ToObject(body); }
				catch (Exception) { throw new ApiError(ENetworkCode.JSON_PARSE_ERROR, "the body is not JSON"); }
				if (!req.IsObject) throw new ApiError(ENetworkCode.JSON_PARSE_ERROR, "the body is not a JSON object");
				answer = Routes.Call(route, new Request(req), ref session);
				answer["api"] = Api(0, ENetworkCode.OK, "");
			}
			catch (ApiError e)
			{
				answer = new JsonData();
				answer["api"] = Api(e.Status, e.Code, e.Message);
			}
			answer["session"] = Json.Obj("id", session != null ? session.Id : "", "count", session != null ? session.Count : 0,
				"status", session != null && session.Created ? SessionData.SessionState.CREATE : 0);
			if (session != null) session.Created = false;
			return answer;
		}

		private static JsonData Api(int status, ENetworkCode code, string message)
		{
			return Json.Obj("status", status, "code", (int)code, "message", message, "run_level", 1,
				"server_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "dialog_message", "", "store_url", "");
		}

		private void Write(string line)
		{
			if (Log != null) Log(line);
		}
	}
}
