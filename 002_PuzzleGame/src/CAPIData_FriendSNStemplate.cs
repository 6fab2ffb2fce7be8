/*
 * A null-initialised list of text templates, each with an id and an is_enable integer.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_FriendSNStemplate
{
		public int template_id;
		public string template;
		public int is_enable;
}

public class CAPIData_FriendSNStemplate
{
		public List<apiData_FriendSNStemplate> list = null;
}
