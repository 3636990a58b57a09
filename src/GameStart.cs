/*
 * Sets up a dynamic bitmap font and optional file logging when the game starts. Awake publishes
 * the serialized font to GlobalValue, then calls a static Java method through JNI with the font
 * texture's native ID, size and the font's dynamic size. Start then checks the system setting: if
 * logging to file is enabled, it keeps the previous log as a backup and routes Unity log messages
 * to XQDebug.
 */
using System;
using System.IO;
using UnityEngine;
using XGameDll;

public class GameStart : MonoBehaviour
{
	[SerializeField]
	private UIFont m_UIFont;

	[SerializeField]
	private Material m_FontMaterial;

	#region Unity standard method
	void Awake()
	{
		GlobalValue.s_UIFont = m_UIFont;
		// InitFontData reads GlobalValue.s_UIFont, so the assignment above must happen first.
		InitFontData();
	}

	// Use this for initialization
	void Start()
	{
		if (SystemSetting.IsLogFile())
		{
			RedirectionLog();
		}

		Debug.Log("----- Enter Game -----");
	}
	#endregion

	private void RedirectionLog()
	{
		if (!Directory.Exists(GlobalValue.s_LogDir))
		{
			Directory.CreateDirectory(GlobalValue.s_LogDir);
		}

		string debug_log = GlobalValue.s_LogDir + "DebugLog.txt";
		// Keeps one older generation: an existing DebugLog.txt becomes DebugLog_1.txt, and any
		// earlier DebugLog_1.txt is deleted first so the move has a free target.
		if (File.Exists(debug_log))
		{
			string old_log = GlobalValue.s_LogDir + "DebugLog_1.txt";
			if (File.Exists(old_log))
			{
				File.Delete(old_log);
			}

			//Rename
			File.Move(debug_log, old_log);

			//Clear
			File.Delete(debug_log);
		}

		//Init
		XQDebug.InitLogFile(debug_log);

		//Redirect unity log
		Application.RegisterLogCallback(XQDebug.HandleLog);
	}

	private void InitFontData()
	{
		GlobalValue.s_UIFont.CreateDynamicFont(m_FontMaterial);

		IntPtr methodClazz = AndroidJNI.FindClass("com/ixlefen/font/IxlefenBitmap");
		// The class is kept as a global reference in GlobalValue so it stays valid after this
		// method returns; the local reference is then released.
		GlobalValue.s_DBitmapClazz = AndroidJNI.NewGlobalRef(methodClazz);
		AndroidJNI.DeleteLocalRef(methodClazz);

		if (GlobalValue.s_DBitmapClazz == IntPtr.Zero)
		{
			Debug.LogError("Init font method failed");
		}

		Texture2D fontTexture = (Texture2D)m_FontMaterial.mainTexture;

		// The signature takes a boolean, a String and four ints and returns void; the jvalue array
		// below supplies the arguments in that same order.
		IntPtr initBitmap_Method = AndroidJNI.GetStaticMethodID(
			GlobalValue.s_DBitmapClazz,
			"initBitmap",
			"(ZLjava/lang/String;IIII)V");

		jvalue b_jvalue = new jvalue();
		b_jvalue.z = true;

		jvalue s_jvalue = new jvalue();
		s_jvalue.l = AndroidJNI.NewStringUTF(GlobalFunc.GetCharsetType());

		jvalue i1_jvalue = new jvalue();
		i1_jvalue.i = fontTexture.GetNativeTextureID();

		jvalue i2_jvalue = new jvalue();
		i2_jvalue.i = fontTexture.width;

		jvalue i3_jvalue = new jvalue();
		i3_jvalue.i = fontTexture.height;

		jvalue i4_jvalue = new jvalue();
		i4_jvalue.i = GlobalValue.s_UIFont.dynamicFontSize;

		AndroidJNI.CallStaticVoidMethod(
			GlobalValue.s_DBitmapClazz,
			initBitmap_Method,
			new jvalue[]{ b_jvalue, s_jvalue, i1_jvalue, i2_jvalue, i3_jvalue, i4_jvalue });

		// The Java string was created only for this call, so its local reference is freed
		// afterwards.
		AndroidJNI.DeleteLocalRef(s_jvalue.l);
	}
}
