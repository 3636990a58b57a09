using UnityEngine;
using System.Collections;

using System;											// Delegate
using System.Net;										// System.Net
using System.IO;										// FileStream
using System.Xml;										// XmlDocument
using System.Xml.XPath;
using System.Text;										// Encoding
using System.Threading; 								// Thread
using System.Text.RegularExpressions;					// Regex
using System.Collections.Generic;


public class GlobalFunc
{
    public static string GetItemNameAndCount(UInt16 itemid, UInt16 count, int matune)
    {
        StringBuilder sb = new StringBuilder();
        bool bShowCountAndMatune = true;
        if (count == 0 && matune == 0) bShowCountAndMatune = false;

        CItemInfo info = StaticData.ItemDataMgr.GetByID(itemid);
        if (info != null)
        {
            if (bShowCountAndMatune)
            {
                StringBuilder CountMatuneInfo = new StringBuilder();
                if (info.IsExpandable())
                {
                    CountMatuneInfo.Append(count.ToString());
                    CountMatuneInfo.Append(SystemTips.GetTipsContent("ItemBag_Unit"));
                    sb.Append(SystemTips.GetTipsContent("SpecialMall_ItemInfo", "", info.m_strName, CountMatuneInfo.ToString()));
                }
                else
                {
                    if (matune >= 0)
                    {
                        if (matune == 0) matune = info.m_nMatune;
                        
                        int iDay = matune / (24 * 3600);
                        int iHour = (matune % (24 * 3600)) / 3600;
                        int iMinute = (matune % 3600) / 60;
                        if (iDay > 0)
                        {
                            CountMatuneInfo.Append(iDay.ToString());
                            CountMatuneInfo.Append(SystemTips.GetTipsContent("ItemBag_Day"));
                        }
                        if (iHour > 0)
                        {
                            CountMatuneInfo.Append(iHour.ToString());
                            CountMatuneInfo.Append(SystemTips.GetTipsContent("ItemBag_Hour"));
                        }
                        if (iMinute > 0)
                        {
                            CountMatuneInfo.Append(iMinute.ToString());
                            CountMatuneInfo.Append(SystemTips.GetTipsContent("ItemBag_Minute"));
                        }
                    }
                    else if (matune == -1)
                    {
                        CountMatuneInfo.Append(SystemTips.GetTipsContent("ItemBag_Forever"));
                    }
                    sb.Append(SystemTips.GetTipsContent("SpecialMall_ItemInfo", "", info.m_strName, CountMatuneInfo.ToString()));
                }
            }
            else
            {
                sb.Append(info.m_strName);
            }
        }

        return sb.ToString();
    }

    public static Vector3 GetRootScale(GameObject go)
    {
        Vector3 vScale = UnityEngine.Vector3.one;
        Transform tmpGO = go.transform;
        while(tmpGO.parent != null)
        {
            tmpGO = tmpGO.parent;
            vScale.x *= tmpGO.localScale.x;
            vScale.y *= tmpGO.localScale.y;
            vScale.z *= tmpGO.localScale.z;
        }
        Vector3 RootScale = new Vector3(1/vScale.x, 1/vScale.y, 1/vScale.z);
        return RootScale;
    }

    public static Transform GetRootGameObject(Transform go)
    {
        Transform tmpGo = go;
        while(tmpGo.parent != null)
        {
            tmpGo = tmpGo.parent;
        }
        return tmpGo;
    }

    public static bool IsExpGene(UInt16 geneId)
    {
        if (geneId == 1001 || geneId == 7001)
        {
            return true;
        }

        return false;
    }

    public static bool IsSpecialGene(UInt16 geneId)
    {
        if (!IsExpGene(geneId)
            && (geneId == 7003 || geneId == 7004 || geneId == 7005))
        {
            return true;
        }

        return false;
    }

    public static void SetFont(GameObject go)
    {
        UILabel[] labels = go.GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in labels)
        {
            if (label.font == null || label.font.name == "pr_ui-font")
            {
                label.font = GlobalValue.s_UIFont;
            }
        }
    }

    public static void SetCameraClearFlags(GameObject go, CameraClearFlags srcFlags, CameraClearFlags destFlags)
    {
        UICamera[] cameras = go.GetComponentsInChildren<UICamera>(true);
        foreach (UICamera uiCamera in cameras)
        {
            if (uiCamera != null)
            {
                Camera camera = uiCamera.gameObject.GetComponent<Camera>();
                if (camera != null && camera.clearFlags == srcFlags)
                {
                    camera.clearFlags = destFlags;
                }
            }
        }
    }

    public static Color GetColor(byte nGeneColor)
	{
        if (nGeneColor == 5)
        {
            return GetColorHelp(255, 254, 167, 90, 91, 2); 
        }
        else if (nGeneColor == 12)
        {
            return GetColorHelp(235, 235, 235, 95, 88, 104);
        }
        else if (nGeneColor == 13)
        {
            return GetColorHelp(253, 192, 254, 231, 98, 255);
        }
        else if (nGeneColor == 14)
        {
            return GetColorHelp(4, 102, 235, 1, 21, 147);
        }
        else if (nGeneColor == 15)
        {
            return GetColorHelp(148, 255, 183, 1, 76, 45); 
        }
        else
        {
            return new Color(1, 1, 1);
        }
	}
    public static Color GetColorHelp(float fr, float fg, float fb, float fbr, float fbg, float fbb)
    {
        float fCor = fr/255.0f;
        float fCog = fg/255.0f;
        float fCob = fb/255.0f;
        return new Color(fCor, fCog, fCob, 1);
    }

    public static void SetLayer(GameObject target, GameLayer layer, bool bRecursive, GameLayer SrcLayer)
    {
        if (target != null)
        {
            if (SrcLayer == GameLayer.NONE || target.layer == (int)SrcLayer)
            {
                target.layer = (int)layer;
            }

            if (bRecursive)
            {
                foreach (Transform child in target.transform)
                {
                    SetLayer(child.gameObject, layer, bRecursive, SrcLayer);
                }
            }
        }
    }

    public static Vector3 SpriteScale(UIAtlas uiAtlas, string spriteName)
    {
        Vector3 scale = Vector3.one;
        if (uiAtlas != null && spriteName.Length > 0)
        {
            UIAtlas.Sprite sprite = uiAtlas.GetSprite(spriteName);
            if (sprite != null)
            {
                Rect rt = sprite.outer;
                scale = new Vector3(rt.width, rt.height, 1);
            }
            else
            {
                Debug.LogError("Sprite: " + spriteName + " not exist in atlas: " + uiAtlas.name);
            }
        }
        return scale;
    }

    /// <summary>
	/// 判断字符是否含有中文
	/// </summary>
	/// <param name="strContent">字符</param>
	/// <returns>true 有中文 </returns>
	public static bool HasChinese(string strContent)
	{
		byte[] bytesContent = GetCharsetEncoding().GetBytes(strContent);
		if (bytesContent.Length > strContent.Length)
			return true;
		return false;
	}

    /// <summary>
    /// 中文转化成byte
    /// </summary>
    public static List<byte[]> GetString2Bytes(string strVal, Encoding charset)
    {
        List<byte[]> tmp = new List<byte[]>();
        if (Encoding.UTF8.Equals(charset))
        {
            byte[] val = charset.GetBytes(strVal);
            int iValLen = val.Length;
            int iBegin = 0;
            while (iBegin < iValLen)
            {
                int iReadCount = 0;
                byte readByte = val[iBegin];
                if (readByte > 127)
                {
                    if (readByte >= 192 && readByte <= 223)
                    {
                        iReadCount = 2;
                    }
                    else if (readByte >= 224 && readByte <= 239)
                    {
                        iReadCount = 3;
                    }
                    else if (readByte >= 240 && readByte <= 247)
                    {
                        iReadCount = 4;
                    }
                    else if (readByte >= 248 && readByte <= 251)
                    {
                        iReadCount = 5;
                    }
                    else if (readByte >= 252)
                    {
                        iReadCount = 6;
                    }
                    else
                    {
                        iReadCount = 1;
                    }
                }
                else
                {
                    iReadCount = 1;
                }
                byte[] targetBytes = new byte[iReadCount];
                System.Array.Copy(val, iBegin, targetBytes, 0, targetBytes.Length);
                tmp.Add(targetBytes);
                iBegin += iReadCount;
            }
        }
        else
        {
            Debug.LogError("UnKnown charset encoding," + charset);
        }
        return tmp;
    }

    /// <summary>
    /// 取汉字串字节数
    /// </summary>
    public static int GetTextCharCount(string strVal)
    {
        int iLen = 0;

        List<byte[]> values = GlobalFunc.GetString2Bytes(strVal, GlobalFunc.GetCharsetEncoding());
        foreach (byte[] bytes in values)
        {
            if (bytes.Length > 2)
            {
                iLen += 2;
            }
            else
            {
                iLen +=  bytes.Length;
            }
        }
        return iLen;
    }

    public static bool IsAlphabetOrNumStr(string strValue)
    {
        if (strValue != null)
        {
            string strPattern = "^[A-Za-z0-9]+$";

            Regex rgEx = new Regex(strPattern);

            bool bIsMatch = rgEx.IsMatch(strValue);

            return bIsMatch;
        }
        return false;
    }

    /// <summary>
    /// 获取字符长度
    /// </summary>
    public static int GetTextLength(string strContent)
    {
        byte[] bytesContent = GetCharsetEncoding().GetBytes(strContent);
        return bytesContent.Length;
    }

    public static System.DateTime GetDateTimeByInt32From1970(int nConvertTime)
    {
        TimeSpan ts = new TimeSpan(0, 0, nConvertTime);//利用秒数创建一个TimeSpan实例
        DateTime dt = System.Convert.ToDateTime("1970-1-1 8:00:00");//找出1970年1月1日对应的DateTime实例
        DateTime dtNew = dt + ts;//调用重载后的运算符
        return dtNew;
    }

    public static System.DateTime GetDateTimeByUnsignedInt32From1970(uint nConvertTime)
    {
        uint nSecond = nConvertTime;
        uint nRemainSec = 0;
        // 2^31-1 1分钟60秒，60分钟一小时，24小时一天，365天一年，可表示68.1年
        if (nSecond > (uint)System.Int32.MaxValue)
        {
            nSecond = (uint)System.Int32.MaxValue;
            nRemainSec = nConvertTime - nSecond;
        }

        TimeSpan ts = new TimeSpan(0, 0, (int)nSecond);//利用秒数创建一个TimeSpan实例
        DateTime dt = System.Convert.ToDateTime("1970-1-1 8:00:00");//找出1970年1月1日对应的DateTime实例
        DateTime dtNew = dt + ts;//调用重载后的运算符

        if (nRemainSec > 0)
        {
            TimeSpan tsRemain = TimeSpan.FromSeconds(nRemainSec);
            dtNew = dtNew + tsRemain;
        }

        return dtNew;
    }

    public static bool InUnequipType(ItemCloth_Type clothType)
    {
        if (clothType == ItemCloth_Type.ItemCloth_Type_Cap ||
            clothType == ItemCloth_Type.ItemCloth_Type_Facial_Content ||
            clothType == ItemCloth_Type.ItemCloth_Type_Shoulders ||
            clothType == ItemCloth_Type.ItemCloth_Type_Wing ||
            clothType == ItemCloth_Type.ItemCloth_Type_LeftHand ||
            clothType == ItemCloth_Type.ItemCloth_Type_RightHand ||
            clothType == ItemCloth_Type.ItemCloth_Type_Wrist ||
            clothType == ItemCloth_Type.ItemCloth_Type_Hip ||
            clothType == ItemCloth_Type.ItemCloth_Type_Socks)
        {
            return true;
        }

        return false;
    }

    // 计算连击等级
    public static ContinuousBeatBonus CalcuPerfectBonus(int perfectCount)
    {
        ContinuousBeatBonus bonus = ContinuousBeatBonus.None;
        if (perfectCount >= 8)
        {
            bonus = ContinuousBeatBonus.Lv5;
        }
        else if (perfectCount >= 5)
        {
            bonus = ContinuousBeatBonus.Lv4;
        }
        else if (perfectCount >= 3)
        {
            bonus = ContinuousBeatBonus.Lv3;
        }
        else if (perfectCount >= 2)
        {
            bonus = ContinuousBeatBonus.Lv2;
        }
        else if (perfectCount >= 1)
        {
            bonus = ContinuousBeatBonus.Lv1;
        }

        return bonus;
    }

	public static string GetAppDir()
	{
		string res = "";
        if (Application.platform == RuntimePlatform.WindowsWebPlayer ||
            Application.platform == RuntimePlatform.OSXWebPlayer ||
            Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.IPhonePlayer
            )
		{
			res = Application.persistentDataPath + "/";
		}
        else if (Application.platform == RuntimePlatform.Android)
        {
            res = GlobalValue.StorageDir + "/bridenor/lwts/";
        }
        else
		{
			res = Application.dataPath + "/../";
		}
		return res;
	}

    public static Phone_OS GetPhoneOS()
    {
        return Phone_OS.Android;
    }

	public static string GetStorageDir()
	{
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
		return null;
#else
		using (AndroidJavaClass activity = new AndroidJavaClass("com.ixlefen.autoupdate.AutoUpdate"))
		{
			return activity.CallStatic<string>("getSDPath");
		}
#endif
	}

	public static string GetStorageRootDir()
	{
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
        return string.Empty;
#else
		using (AndroidJavaClass jc = new AndroidJavaClass("android.os.Environment"))
		{
			using (var jo = jc.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
			{
				return jo.Call<string>("toString");
			}
		}
#endif
	}

	public static string GetPackageSize()
	{
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
        return string.Empty;
#else
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				return jo.Call<string>("getExtraPackageSize");
			}
		}
#endif
	}

	public static bool IsNewPackage()
	{
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
        return false;
#else
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				return jo.Call<bool>("isBasePackage");
			}
		}
#endif
	}

	public static void ShowDownloadPackage()
	{
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
        return;
#else
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("showDownloadExtraPackage");
			}
		}
#endif
	}

    public static void ShowFeedback(string accountId, string serverId)
    {
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
        return;
#else
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("showFeedBackDialog", accountId, serverId);
            }
        }
#endif
    }

    // 第三方SDK，显示账号中心
    public static void ShowAccountMgr(string puid)
    {
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
        return;
#else
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("showUserCenterDialog", puid);
            }
        }
#endif
    }

    public static void GetRatingNotification()
    {
    }
	
	public static void SendPlatformUnityMsg(int nWhat)
	{
#if UNITY_STANDALONE_WIN || UNITY_EDITOR || UNITY_IPHONE
        return;
#else
		using (AndroidJavaClass jc = new AndroidJavaClass("com.ixlefen.common.inface.SDKManager"))
        {
        	jc.CallStatic("SendUnityMessage", nWhat);
        }
#endif
	}

    public static void SetPlatformPaymentString(string strPayment, string roleId, string roleName, string roleLevel)
    {
        if (!string.IsNullOrEmpty(strPayment))
        {
            CallPlatformMethod("SetPaymentString", strPayment, roleId, roleName, roleLevel);
        }
    }

    public static void SetPlatformPaymentString(string strPayment)
    {
        if (!string.IsNullOrEmpty(strPayment))
        {
            CallPlatformMethod("SetPaymentString", strPayment);
        }
    }

    public static void SetPlatformPaymentString(string strPayment, string roleId, string roleName, string roleLevel, string money, string viplevel, string group)
    {
        if (!string.IsNullOrEmpty(strPayment))
        {
            CallPlatformMethod("SetPaymentString", strPayment, roleId, roleName, roleLevel, money, viplevel, group);
        }
    }

    public static void CallPlatformMethod(string methodName, params string[] args)
    {
#if UNITY_STANDALONE_WIN || UNITY_EDITOR || UNITY_IPHONE
        return;
#else
        using (AndroidJavaClass jc = new AndroidJavaClass("com.ixlefen.common.inface.SDKManager"))
        {
            int count = 1;                // for methodName
            if (args != null)
            {
                count += args.Length;
            }
            string[] parameters = new string[count];

            parameters[0] = methodName;
            for (int i = 0; i < count - 1; ++i)
            {
                parameters[i + 1] = args[i];
            }

            jc.CallStatic("invoke", (object)parameters);
        }
#endif
    }

    // 截屏保存目录 相对路径
    public static string GetCaptureRelativeDir()
    {
        return "lwscreenshot/";
    }

    public static string GetCaptureAbsoluteDir()
    {
        string storageDir = GlobalValue.StorageRootDir + "/" + GlobalFunc.GetCaptureRelativeDir();
        return storageDir;
    }

    /// <summary>
    /// 计算角度
    /// </summary>
    /// <param name="scr">开始坐标</param>
    /// <param name="des">目标坐标</param>
    /// <param name="isYfowardDown">y轴方向忽做反向处理:true 是 反向处理 </param>
    /// <returns>当方向为向上则后果为0度</returns>
    public static float CalcAngle(Vector2 scr, Vector2 des, bool isYfowardDown)
    {
        Vector2 dir = des - scr;
        if (isYfowardDown)
            dir.y *= -1;
        float angle = Vector2.Angle(Vector2.up, dir);
        if(dir.x < 0)
        {
            angle = 360 - angle;      // 向左则用 360 - 当前角度
        }
        return angle;
    }

    public static string GetCharsetType()
    {
        return "UTF-8";
    }

    public static Encoding GetCharsetEncoding()
    {
        return System.Text.Encoding.GetEncoding("UTF-8");
    }

    public static void VoiceLogin(string roleName)
    {
        using (AndroidJavaObject obj_YVVJava = new AndroidJavaObject("ixlefengotyea.Ixlefengotyea"))
        {
            obj_YVVJava.Call("GotyeaLogin", roleName, "", "");
        }
    }

    public static void SendFeedBackInfo()
    {
        //发送反馈消息时注意发送消息的方式和反馈方式对应一致
        //具体原因请到第三方文档查阅

        CallPlatformMethod("GetFeedBackInfo");
    }

    public static void ShowToast(string tips)
    {
#if UNITY_STANDALONE_WIN || UNITY_EDITOR
        return;
#else
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("showToast", tips);
            }
        }
#endif
    }

    public static void PlayVoice(string url)
    {
        using (AndroidJavaObject obj_YVVJava = new AndroidJavaObject("ixlefengotyea.Ixlefengotyea"))
        {
            obj_YVVJava.Call("startPlay", url);
        }
    }

    public static void StopVoice()
    {
        using (AndroidJavaObject obj_YVVJava = new AndroidJavaObject("ixlefengotyea.Ixlefengotyea"))
        {
            obj_YVVJava.Call("stopPlay");
        }
    }

    public static void DidLogin(uint roleId)
    {
    }

    public static float GetMeshFilterWidth(MeshFilter meshFilter)
    {
        float width = 0.0f;
        if (meshFilter != null)
        {
            Mesh mesh = meshFilter.mesh;
            if (mesh != null)
            {
                Vector3 axis = GetMeshxyz(mesh.vertices);
                width = axis.x > axis.y ? axis.x : axis.y;
                if (width < axis.z)
                {
                    width = axis.z;
                }
            }
        }
        else
        {
            Debug.LogError("meshFilter can not be null");
        }
        return width;
    }

    public static Vector3 GetMeshxyz(Vector3[] vertices)
    {
        Vector3 axis = new Vector3();
        if (vertices != null && vertices.Length >= 1)
        {
            Vector3 max = vertices[0];
            Vector3 min = vertices[0];
            for (int i = 1; i < vertices.Length; ++i )
            {
                Vector3 vec = vertices[i];
                if (max.x < vec.x)
                {
                    max.x = vec.x;
                }
                if (min.x > vec.x)
                {
                    min.x = vec.x;
                }
                if (max.y < vec.y)
                {
                    max.y = vec.y;
                }
                if (min.y > vec.y)
                {
                    min.y = vec.y;
                }
                if (max.z < vec.z)
                {
                    max.z = vec.z;
                }
                if (min.z > vec.z)
                {
                    min.z = vec.z;
                }
            }
            axis.x = max.x - min.x;
            axis.y = max.y - min.y;
            axis.z = max.z - min.z;
        }

        return axis;
    }

    #region ysdk

    public static void OnLevelUp(UInt16 level)
    {
    }

    public static void SetCurrencys(string currencys)
    {
    }

	#endregion

    /// <summary>
    /// 获取其他玩家信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GetOtherPlayerInfo(GameMsgBase msg)
    {
        GameMsg_S2C_AskPlayInfo _info = (GameMsg_S2C_AskPlayInfo)msg;
        if (_info.pPlayerCardInfo.m_nRoleID > 0)
        {
            UIMgr.ShowUISync(UIFlag.UI_InfoCard, _info.pPlayerCardInfo);
        }
        // 用户不在线 发送提示框
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Infocard_PlayerOffLine"), null);
        }
    }

    public static void SetPlatformUserInfo(string serverName, string roleId, string roleName, string roleLevel)
    {
        // 设置统一调用过来监听界面信息(针对第三方账号)
        System.Collections.Generic.Dictionary<string, string> user = new System.Collections.Generic.Dictionary<string, string>();
        user.Add("account", ThirdData.m_AccountId);
        user.Add("username", ThirdData.m_AccountName);
        user.Add("pid", ThirdData.m_Pid);
        user.Add("puid", ThirdData.m_Puid);
        user.Add("serverid", ThirdData.m_ServerId);
        user.Add("servername", serverName);
        user.Add("roleid", roleId);
        user.Add("rolename", roleName);
        user.Add("rolelevel", roleLevel);

        string userinfo = MiniJSON.jsonEncode(new System.Collections.Hashtable(){{"user", user}});
        if (!string.IsNullOrEmpty(userinfo))
        {
            CallPlatformMethod("setUserInfo", userinfo);
        } 
    }

    public static string GetServers()
    {
        string serverInfo = string.Empty;
#if UNITY_ANDROID
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                serverInfo = jo.Call<string>("getServers");
            }
        }
#endif
        return serverInfo;
    }

    public static void SetPlatformPaymentStringTencent(string platform)
    {
        if (!string.IsNullOrEmpty(platform))
        {
            CallPlatformMethod(platform);
        }
    }
}
