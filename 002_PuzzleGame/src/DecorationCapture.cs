/*
 * Captures part of a camera's view as a PNG for decoration data. Start makes a 1024x1024 render
 * texture, takes a screen x limit from the "right_side" child of the fade object, creates the save
 * folder and hides the object. Setup zooms the orthographic camera out until a floor fits and then
 * sends rendering into the texture. OnPreCull hides the background panel. When capture is enabled,
 * OnPostRender copies a pixel rectangle and raises the finish flag. SaveImage writes that copy to
 * disk, and ReleaseTexture frees it and restores the background.
 */
using System.IO;
using UnityEngine;

public class DecorationCapture : MonoBehaviour {

	[SerializeField] private bool	capture_ = false;
	[SerializeField] private int	x_ = 0;
	[SerializeField] private int	y_ = 0;
	[SerializeField] private int	width_ = 0;
	[SerializeField]  private int	height_ = 0;

	private RenderTexture	renTex_;
	private Texture2D		capTexture_;
	private Camera			camera_;
	private bool			isCaptureFinish_ = false;
	private bool			isSetup_ = false;
	private float			sideRightX_ = 0.0f;
	private float			cameraSize_ = 1.0f ;
	private DecorationObjectData.DecoBase decoBase_ = null;
	private UIPanel bgPanel_;

	/// <summary>
	/// 装飾データの取得と設定
	/// </summary>
	public DecorationObjectData.DecoBase decoBase
	{
		get{ return decoBase_; }
		set{ decoBase_ = value; }
	}

	/// <summary>
	/// キャプチャーの有効状態の取得と設定
	/// </summary>
	public bool isCaptureEnable
	{
		get{ return capture_; }
		set{ capture_ = value; }
	}

	/// <summary>
	/// キャプチャが終わったか
	/// </summary>
	public bool isCaptureFinish
	{
		get{ return isCaptureFinish_; }
		set{ isCaptureFinish_ = value; }
	}

	/// <summary>
	/// 画像取得時のカメラサイズの設定
	/// </summary>
	public float cameraSize
	{
		set{ cameraSize_ = value; }
	}
	/// <summary>
	/// 画像のセットアップが終わったか
	/// </summary>
	public bool isSetUp
	{
		get{ return isSetup_; }
	}

	// Use this for initialization
	// Unityのスタート メソッド
	void Start () 
	{
		//アタッチされたカメラを取得
		camera_ = GetComponent<Camera>();
		if(camera_)
		{
			//レンダーテクスチャを作成
			renTex_ = new RenderTexture(1024, 1024, 24);
			renTex_.name = "capture_tex";

			if(camera_ && SystemRoot.FadeScript)
			{
				Transform right = SystemRoot.FadeScript.transform.FindChild("right_side");
				if(right)
				{
					sideRightX_ = camera_.WorldToScreenPoint(right.position).x;
				}
			}
		}
		//保存先のディレクトリがなければ作成
		if(!Directory.Exists(Util.localPath()))
		{
			Directory.CreateDirectory(Util.localPath());
		}

		GameObject wallobj_bg = GameObject.Find("DecorationRoot/Camera/bg_panel");
		if(wallobj_bg)
			bgPanel_ = wallobj_bg.GetComponent<UIPanel>();

		//初期は非表示にしておく
		gameObject.SetActive(false);
	}

	void Update ()
	{
	}

	/// <summary>
	/// Returns false and leaves the camera alone when there is no data or an index is out of range.
	/// Otherwise it loops inside this one call, raising the size by 0.01 from 1.0 while the floor
	/// point's screen x is right of sideRightX_ and the size is below 5.0, so it takes at most
	/// about 400 steps. For example, with the point at x 900 and the limit at 800, the size grows
	/// until x is 800 or less.
	/// </summary>
	public bool Setup(int floorIndex, int leftWallIndex)
	{
		if(decoBase_ == null)
			return false;
		if(floorIndex < 0 || floorIndex >= decoBase_.floorList.Length)
			return false;
		if(leftWallIndex < 0 || leftWallIndex >= decoBase_.leftWallList.Length)
			return false;

		isSetup_ = false;

		// While it measures, the camera renders to the screen, so WorldToScreenPoint uses screen
		// pixels, the same space that sideRightX_ was taken in.
		camera_.targetTexture = null;
		cameraSize_ = 1.0f;
		while(isSetup_ == false)
		{
			Vector3 point = decoBase_.floorList[floorIndex].gObj.transform.TransformPoint(new Vector3(decoBase_.floorList[floorIndex].gObj.GetComponent<UIWidget>().localSize.x/2, 0 ));

			point = camera_.WorldToScreenPoint(point);
			if(					point.x > sideRightX_ && cameraSize_ < 5.0f	)
			{
				cameraSize_ += 0.01f;
				camera_.orthographicSize = cameraSize_;
			}
			else
			{
				isSetup_ = true;

				camera_.targetTexture = renTex_;
			}

		}
		return true;
	}

	/// <summary>
	/// 画像をセーブする
	/// </summary>
	public void SaveImage(int id)
	{
		string path = string.Empty;
		bool isSave = false;
		if(Directory.Exists(Util.localPath()))
		{
			path = Util.localPath() + "image" + id + ".png"; 
			isSave = true;
		}
		// No file is written when the folder is missing or nothing has been captured, but the
		// finish flag is cleared either way.
		if (isSave && capTexture_)
		{
			var png = capTexture_.EncodeToPNG();
			File.WriteAllBytes(path, png);
		}
		isCaptureFinish_ = false;
	}

	/// <summary>
	/// 画像保管用のテクスチャーを解放
	/// </summary>
	public void ReleaseTexture()
	{
		Destroy(capTexture_);
		capTexture_ = null;
		gameObject.SetActive(false);
		if(bgPanel_)
			bgPanel_.alpha = 1.0f;
	}

	void OnPreCull()
	{
		if(bgPanel_)
			bgPanel_.alpha = 0.0f;
	}

	void OnPreRender()
	{

	}
	void OnPostRender()
	{
		//キャプチャーオン
		if(capture_ && isSetup_)
		{
			RenderTexture.active = renTex_;
			if(!capTexture_)
				capTexture_ = new Texture2D(width_, height_, TextureFormat.RGB24, false);

			// The read rectangle starts at twice y_ by default, and at y_ itself on the OpenGL
			// device types listed.
			int offsetX = y_*2;

			switch(SystemInfo.graphicsDeviceType) 
			{
			case UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2:
			case UnityEngine.Rendering.GraphicsDeviceType.OpenGLES3:
			case UnityEngine.Rendering.GraphicsDeviceType.OpenGLCore:
				offsetX = y_;
				break;
			}
			capTexture_.ReadPixels(new Rect(x_, offsetX, width_, height_), 0, 0);
			capTexture_.Apply();
			RenderTexture.active = null;
			// Capture works once per request: the flag turns off after one read, so
			// isCaptureEnable must be set again for the next image.
			capture_ = false;
			isCaptureFinish_ = true;
		}
	}
}
