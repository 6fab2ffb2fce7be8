using System.Collections.Generic;

/// <summary>
/// Message master file of one category: the texts in the order of the category's enum in the
/// message namespace (e_common for "common", ...), so a text's index is its enum value.
/// </summary>
public class CmessageList
{
	public List<string> list;
}

/// <summary>
/// The game's texts by category and index. Each category is the master file "message_" +
/// category, read through JsonLoad on first use and kept until ClearAll.
/// </summary>
public class Message
{
	private static readonly string FILE_PREFIX = "message_";

	private static Message instance_ = null;
	public static Message Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new Message();
			}
			return instance_;
		}
	}

	private Dictionary<string, List<string>> categoryList_ = new Dictionary<string, List<string>>();

	/// <summary>
	/// A category that cannot be loaded, or an index outside it, gives an empty string.
	/// </summary>
	public string getMessage(string category, int index)
	{
		List<string> list;
		if (!categoryList_.TryGetValue(category, out list))
		{
			CmessageList data = JsonLoad.Load<CmessageList>(FILE_PREFIX + category, JsonLoad.NO_SAVE_TAG);
			if (data == null || data.list == null)
			{
				return string.Empty;
			}
			list = data.list;
			categoryList_.Add(category, list);
		}
		if (index < 0 || index >= list.Count)
		{
			return string.Empty;
		}
		return list[index];
	}

	/// <summary>
	/// Looks a text up by its key: the enum e_xxx names the category xxx.
	/// </summary>
	public static string GetMessage(System.Enum id)
	{
		return Instance.getMessage(id.GetType().Name.Substring(2), System.Convert.ToInt32(id));
	}

	/// <summary>
	/// Drops every loaded category, so the next lookup reads the master files again.
	/// </summary>
	public void ClearAll()
	{
		foreach (string category in categoryList_.Keys)
		{
			JsonLoad.Remove(FILE_PREFIX + category);
		}
		categoryList_.Clear();
	}
}
