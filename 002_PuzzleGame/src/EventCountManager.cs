/*
 * Keeps one shared list of event token counters, reached through getInstance. SetTokenList
 * replaces the list from server entries, SetTokenCounter updates a count by id, and GetTokneCnt
 * reads a count by token string, giving 0 when the stored event differs from the one asked for.
 */
using System.Collections.Generic;

public class EventCountManager : UnityEngine.MonoBehaviour
{
	public class CounterToken
	{
		public int id;
		public string token;
		public int last_event_id;
		public int count;
	}
	static private EventCountManager Instance;

	/// <summary>
	/// Finds an existing component in the scene or creates a GameObject for it; either way it is
	/// kept across scene loads.
	/// </summary>
	static public EventCountManager getInstance()
	{
		if( Instance == null ){
			Instance = UnityEngine.Object.FindObjectOfType<EventCountManager>();
			if(Instance == null) {
				Instance = new UnityEngine.GameObject("EventCountManager").AddComponent<EventCountManager>();
			}
			UnityEngine.Object.DontDestroyOnLoad(Instance.gameObject);
		}
		return Instance;
	}

	private List<CounterToken> m_TokenList = new List<CounterToken>();
	public List<CounterToken> TokenList{get{return m_TokenList;}}

	public void Init()
	{
		m_TokenList.Clear();
	}

	public void SetTokenList(List<apiData_EventTokenParts> list)
	{
		m_TokenList.Clear();
		if(list != null){
			for( int i = 0; i < list.Count; ++i ){
				CounterToken ct = new CounterToken();
				ct.id = list[i].id;
				ct.last_event_id = list[i].last_event_id;
				ct.count = list[i].count;
				ct.token = list[i].token;
				m_TokenList.Add(ct);
			}
		}
	}

	public void SetTokenCounter(int idx,int count)
	{
		for( int i = 0; i < m_TokenList.Count; ++i ){
			// Only the first entry with this id is updated; an unknown id changes nothing.
			if( m_TokenList[ i ].id == idx ){
				m_TokenList[ i ].count = count;
				break;
			}
		}
	}
	//指定トークンのカウントをイベントIDで取得力ウンターを切り替える
	//eventIdが0の場合は、前回取得分を返す
	//トークンが見つからない場合は-1を返す
	public int GetTokneCnt(string token ,int eventId )
	{
		int ret = -1;

		for( int i = 0; i < m_TokenList.Count ; ++i ){
			if( token == m_TokenList[ i ].token ){
				// With eventId 0 the loop doesn't break, so if several entries share the token the
				// last one's count wins. Otherwise the first match decides: an entry stored for
				// event 5 with count 3 gives 3 when asked for event 5 and 0 for event 6.
				if(eventId == 0){
					ret = m_TokenList[ i ].count;
				}else{
					if(eventId != m_TokenList[ i ].last_event_id){
						ret = 0;
					}else{
						ret = m_TokenList[ i ].count;
					}
					break;
				}
			}
		}
		return ret;
	}
}
