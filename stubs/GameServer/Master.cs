// Stand-in for the game's server: the master data. Every data/<name>.json (but server.json) is a
// master table; the game downloads them packed in db.zip as <name>.json, each scrambled with the
// game's own Network_Cmn.RandXor (seed 1, as JsonLoad reads them), listed in _MasterList.csv with
// their MD5 lines, with a text file per message category that no data file holds. server.json holds
// what only the server knows (first player, gacha, login bonus); assetbundles.txt names the asset bundles.
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Ionic.Zip;

namespace GameServer
{
	using LitJson;
	using JsonData = LitJson.JsonData;

	public class Master
	{
		public const string SERVER_FILE = "server.json";
		public const string ZIP_FILE = "db.zip";
		public const string ASSETS_FILE = "assetbundles.txt";

		private readonly string dir_;
		private readonly Dictionary<string, JsonData> tables_ = new Dictionary<string, JsonData>();

		public JsonData Server { get; private set; }

		public Master(string dir)
		{
			dir_ = dir;
			foreach (string path in Directory.GetFiles(dir, "*.json"))
			{
				JsonData data = JsonMapper.ToObject(File.ReadAllText(path));
				if (Path.GetFileName(path) == SERVER_FILE) Server = data;
				else tables_[Path.GetFileNameWithoutExtension(path)] = data;
			}
		}

		public JsonData Table(string name)
		{
			JsonData data;
			return tables_.TryGetValue(name, out data) ? data : null;
		}

		public IEnumerable<JsonData> Rows(string name)
		{
			return Json.Items(Json.Get(Table(name), "list"));
		}

		public JsonData Row(string name, int id, string key = "id")
		{
			foreach (JsonData row in Rows(name)) if (Json.Int(row, key) == id) return row;
			return null;
		}

		// The files the game downloads from system/start's url_master_json.
		public void Build(Dictionary<string, byte[]> files)
		{
			using (ZipFile zip = new ZipFile())
			using (MemoryStream stream = new MemoryStream())
			{
				// Sorted and dated as the data files, so the same data gives the same db.zip (and MD5).
				string[] paths = Directory.GetFiles(dir_, "*.json");
				System.Array.Sort(paths, System.StringComparer.Ordinal);
				foreach (string path in paths)
				{
					if (Path.GetFileName(path) == SERVER_FILE) continue;
					System.DateTime time = File.GetLastWriteTime(path);
					zip.AddEntry(Path.GetFileName(path), Network_Cmn.RandXor(File.ReadAllBytes(path), 1)).SetEntryTimes(time, time, time);
				}
				// The texts of each of the game's message enums that no data file holds (e_common is
				// message_common.json): a text per index naming its member (or its category and index
				// where no member has it), dated as the game.
				System.DateTime built = File.GetLastWriteTime(typeof(Message).Assembly.Location);
				foreach (System.Type type in typeof(Message).Assembly.GetTypes())
				{
					if (!type.IsEnum || type.Namespace != "message" || !type.Name.StartsWith("e_")) continue;
					string category = type.Name.Substring(2), file = "message_" + category + ".json";
					if (File.Exists(Path.Combine(dir_, file))) continue;
					List<string> texts = new List<string>();
					foreach (int value in System.Enum.GetValues(type))
						for (int i = texts.Count; i <= value; i++) texts.Add(System.Enum.GetName(type, i) ?? category + " " + i);
					string json = Json.Obj("list", Json.Arr(texts, t => new JsonData(t))).ToJson();
					zip.AddEntry(file, Network_Cmn.RandXor(Encoding.UTF8.GetBytes(json), 1)).SetEntryTimes(built, built, built);
				}
				zip.Save(stream);
				files[ZIP_FILE] = stream.ToArray();
			}
			// "*,<md5 of the files' md5s>" first (CheckMasterFileList reads the first line), then
			// "<file>,<md5>" for each file.
			string md5 = Md5(files[ZIP_FILE]);
			files["_MasterList.csv"] = Encoding.UTF8.GetBytes("*," + Md5(Encoding.UTF8.GetBytes(md5)) + "\n" + ZIP_FILE + "," + md5 + "\n");
			// The stand-in's bundles carry no CRC (a CRC of 0 is not checked), so their CRC list is empty.
			files["crclist_Android"] = new byte[0];
		}

		// The asset bundles the game downloads from system/start's url_assets: the manifest
		// "Android" lists the names in data/assetbundles.txt, one a line (as the engine's
		// AssetBundleManifest reads it), and each of them is a blank bundle.
		public void BuildAssets(Dictionary<string, byte[]> assets)
		{
			string[] names = File.ReadAllLines(Path.Combine(dir_, ASSETS_FILE));
			assets["Android"] = Encoding.UTF8.GetBytes(string.Join("\n", names) + "\n");
			foreach (string name in names) assets[name] = new byte[0];
		}

		private static string Md5(byte[] data)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in MD5.HashData(data)) sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}
}
