/*
 * Keeps a per-type lookup of components found under this object, built lazily, so subclasses can
 * fetch children by GameObject name. The first Get or Gets for a component type calls
 * UpdateObjects. That scans all children, inactive ones included, and stores each component under
 * its name and under parentName/name. Later lookups reuse that snapshot until UpdateObjects runs
 * again. The static Instantiate helpers clone prefabs with the (Clone) suffix removed, so the
 * clones' names can serve as those keys.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;


/// <summary>
/// MonoBehaviourを継承したクラスの規定クラス
/// </summary>
public class BehaviourBase : ObjectSetBase
{
    //　子オブジェクトにあるコンポーネントを保持しておくためのキャッシュ
    protected Dictionary<string, Dictionary<string, Component>> cachedObjects = new Dictionary<string, Dictionary<string, Component>>();


    //-------------------------------------------------------------------
    // 基本的なMonoBehaviourのイベント

        /// <summary>
        /// OnDestroy
        /// </summary>
        protected virtual void OnDestroy()
        {
            // After this the field is null, so Get and Gets must not be called.
            cachedObjects.Clear();
            cachedObjects = null;
        }

    //-------------------------------------------------------------------
    // キャッシュ関連


        /// <summary>
        /// 指定したコンポーネントをキャッシュから更新する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        protected void UpdateObjects<T>() where T : UnityEngine.Component
        {
            Dictionary<string, Component> objList = new Dictionary<string, Component>();
            var parentBuilder = new StringBuilder();

            T[] components = GetComponentsInChildren<T>(true);

            foreach (T com in components)
            {
                // Names can repeat. A later component with the same name overwrites the earlier
                // entry, so a lookup returns the last one in GetComponentsInChildren order.
                objList[com.name] = com;

                //親付きでのキー登録も作っておく
                if (com.transform.parent != null)
                {
                    parentBuilder.Length = 0;
                    parentBuilder.Append(com.transform.parent.name);
                    parentBuilder.Append("/");
                    parentBuilder.Append(com.name);
                    // Example: a UILabel on Title under Header is stored as both Title and
                    // Header/Title. Callers can then pick one of several same-named objects by its
                    // parent.
                    objList[parentBuilder.ToString()] = com;
                }
            }

            var key = typeof( T ).FullName;
            // Replaces the whole entry for the type. Rerunning this after the children change
            // picks up new ones and forgets destroyed ones.
            cachedObjects[ key ] = objList;
        }


        /// <summary>
        /// 指定したコンポーネントをキャッシュから取得する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">GameObjectの名前</param>
        /// <returns></returns>
        public T Get<T>( string key ) where T : Component
        {
            var className = typeof( T ).FullName;
            if( cachedObjects.ContainsKey( className ) == false )
            {
                // Built only on the first lookup of a type. Children added later stay invisible
                // until UpdateObjects<T> is called.
                UpdateObjects<T>();
            }

            Dictionary<string, Component> objList = cachedObjects[className];

            if (objList == null)
            {
                return null;
            }
	        
            if( objList.ContainsKey( key ) == false )
            {
                return null;
            }

            return objList[key] as T;
        }


        /// <summary>
        /// 指定したコンポーネントをキャッシュから取得する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T[] Gets<T>() where T : Component
        {
            var key = typeof( T ).FullName;
            if( cachedObjects.ContainsKey( key ) == false )
            {
                UpdateObjects<T>();
            }

            Dictionary<string, Component> objList = cachedObjects[key];

            if (objList == null)
            {
                return new T[0];
            }

            List<T> getList = new List<T>();
            // The values include every key, so a component with a parent appears twice: once under
            // its name and once under parent/name.
            foreach( Component obj in objList.Values )
            {
                getList.Add( obj as T );
            }

            return getList.ToArray();
        }

        public T Get<T>()where T : Component
        {
            T[] list = Gets<T>();
            if( list == null || 0 >= list.Length )
            {
                return null;
            }
            // Returns whichever cached component the dictionary enumerates first, not a particular
            // child.
            return list[ 0 ];
        }

    //-------------------------------------------------------------------
    // インスタンス生成

        /// <summary>
        /// プレファブのクローンを作成します
        /// </summary>
        /// <param name="obj">prefab</param>
        /// <param name="parent">親</param>
        /// <returns>プレファブのクローン</returns>
        static public GameObject Instantiate( GameObject obj, Transform parent=null )
        {
            var go = GameObject.Instantiate(obj) as GameObject;
            if (go != null)
            {
                // Removes Unity's (Clone) suffix so the clone's name matches the prefab's and
                // works as a cache key.
                go.name = go.name.Replace("(Clone)", string.Empty);
                if (parent != null)
                {
                    var local_scale = go.transform.localScale;
                    // When world position is kept, Unity changes the local scale to preserve world
                    // scale. Restoring it afterwards keeps the prefab's own local scale under the
                    // new parent.
                    go.transform.SetParent(parent, true);
                    go.transform.localScale = local_scale;
                }
            }

            return go;
        }
        
        /// <summary>
        /// プレファブのクローンを作成します
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">prefab</param>
        /// <param name="parent">親</param>
        /// <returns></returns>
        static public T Instantiate<T>(GameObject obj, Transform parent = null) where T : Component
        {
            GameObject gObj = Instantiate(obj, parent);
            if (gObj == null) return null;

            // Returns null when the clone has no T on its root object, because GetComponent does
            // not search children.
            T t = gObj.GetComponent<T>();

            return t;
        }

    //-------------------------------------------------------------------
    // unity object系
        public override string ToString()
        {
            var builder = new StringBuilder();

            foreach( KeyValuePair<string, Dictionary<string, Component>> outer_pair in cachedObjects )
            {
                // Writes one TYPE line per cached component type, followed by that type's keys,
                // indented.
                builder.Append( "TYPE:" );
                builder.AppendLine( outer_pair.Key );
                foreach( KeyValuePair<string, Component> inner_pair in outer_pair.Value )
                {
                    builder.Append( "    " );
                    builder.AppendLine( inner_pair.Key );
                }
            }

            return builder.ToString();
        }
}
