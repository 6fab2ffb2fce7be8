/*
 * Keeps one object that survives scene loads and shows or hides its child panel
 * loading_Panel_small. Callers get it through getInstance and must call Init before SetActive or
 * Close so the panel is found. The m_bActive flag skips redundant toggles.
 */
using UnityEngine;

public class NormalLoadingManager : MonoBehaviour {
 
    private static NormalLoadingManager Instance;
    private bool m_bActive = false;
    public bool IsActive { get { return m_bActive; } }

    GameObject window;

    /// <summary>
    /// Builds the object with a hidden panel child only when none exists in the scene.
    /// </summary>
    public static NormalLoadingManager getInstance() {
        if(Instance == null) {
            Instance = FindObjectOfType<NormalLoadingManager>();
            if (Instance == null) {
                Instance = new GameObject ("NormalLoadingManager").AddComponent<NormalLoadingManager> ();
                GameObject panel = new GameObject ("loading_Panel_small");
                panel.transform.SetParent (Instance.transform, false);
                panel.SetActive (false);
            }
            DontDestroyOnLoad(Instance.gameObject);
        }
        return Instance;
    }

    public void Init() {
        m_bActive = false;
        window = this.transform.FindChild("loading_Panel_small").gameObject;
    }
 
    public void SetActive() {
        if(!m_bActive) {
            window.SetActive(true);
        }
        m_bActive = true;
    }
 
    public void Close() {
        if(m_bActive) {
            window.SetActive(false);
        }
        m_bActive = false;
    }
}
