/*
 * Holds process-wide resource paths, static data file names and platform values that are cached on
 * first read. The path fields are static initializers that run once, in textual order, when the
 * type is first touched. s_ResDir reads AppDir, which calls GlobalFunc.GetAppDir. Each later path
 * is built from fields declared above it, so moving a declaration above one it reads would
 * concatenate null and give only its suffix.
 */
using System;
using UnityEngine;

public class GlobalValue
{
    public static IntPtr s_DBitmapClazz;
 
    /// <summary>
    /// Both res fields start with the same string. The fields derived from them keep the values
    /// computed at type initialization, so reassigning s_ResDir later leaves s_StaDataDir and the
    /// other derived paths unchanged.
    /// </summary>
    public static string s_ResDir = AppDir + "res/";
    public static string s_InResDir = AppDir + "res/";
    public static string s_ConfDir = AppDir + "config/";
    public static string s_LogDir = AppDir + "Logs/";

    public static string s_StaDataDir = s_ResDir + "StaticData/";
    public static string s_InStaDataDir = s_InResDir + "StaticData/";

    public static string s_MusicDir = s_ResDir + "Music/";
    public static string s_InMusicDir = s_InResDir + "Music/";

    public static string s_ShaderDir = s_ResDir;
    public static string s_InShaderDir = s_InResDir;

    public static string s_BoneDir = s_ResDir;
    public static string s_InBoneDir = s_InResDir;

    public static string s_AniDir = s_ResDir + "Animations/";
    public static string s_InAniDir = s_InResDir + "Animations/";

    public static string s_MaterialDir = s_ResDir + "Materials/";
    public static string s_InMaterialDir = s_InResDir + "Materials/";

    public static string s_EffectDir = s_ResDir + "Effect/";
    public static string s_InEffectDir = s_InResDir + "Effect/";

    public static string s_StageDir = s_ResDir + "Scenes/";
    public static string s_InStageDir = s_InResDir + "Scenes/";

    public static string s_UITextureDir = s_ResDir + "UI/Texture/";
    public static string s_InUITextureDir = s_InResDir + "UI/Texture/";
    public static string s_UIAtlasDir = s_ResDir + "UI/Atlas/";
    public static string s_InUIAtlasDir = s_InResDir + "UI/Atlas/";

    public static string s_ImageDir = AppDir + "picture/";

    public static string s_UIDir = s_ResDir + "UI/";
    public static string s_InUIDir = s_InResDir + "UI/";

    public static string s_StaDataWWWDir = "file://" + s_StaDataDir;
    public static string s_InStaDataWWWDir = "file://" + s_InStaDataDir;

    public static string s_MusicWWWDir = "file://" + s_MusicDir;
    public static string s_InMusicWWWDir = "file://" + s_InMusicDir;

    public static string s_ShaderWWWDir = "file://" + s_ShaderDir;
    public static string s_InShaderWWWDir = "file://" + s_InShaderDir;

    public static string s_BoneWWWDir = "file://" + s_BoneDir;
    public static string s_InBoneWWWDir = "file://" + s_InBoneDir;

    public static string s_AniWWWDir = "file://" + s_AniDir;
    public static string s_InAniWWWDir = "file://" + s_InAniDir;

    public static string s_MaterialWWWDir = "file://" + s_MaterialDir;
    public static string s_InMaterialWWWDir = "file://" + s_InMaterialDir;

    public static string s_EffectWWWDir = "file://" + s_EffectDir;
    public static string s_InEffectWWWDir = "file://" + s_InEffectDir;

    public static string s_StageWWWDir = "file://" + s_StageDir;
    public static string s_InStageWWWDir = "file://" + s_InStageDir;

    public static string s_UITextureWWWDir = "file://" + s_UITextureDir;
    public static string s_InUITextureWWWDir = "file://" + s_InUITextureDir;
    public static string s_UIAtlasWWWDir = "file://" + s_UIAtlasDir;
    public static string s_InUIAtlasWWWDir = "file://" + s_InUIAtlasDir;

    public static string s_ImageWWWDir = "file://" + s_ImageDir;

    public static string s_UIWWWDir = "file://" + s_UIDir;
    public static string s_InUIWWWDir = "file://" + s_InUIDir;

    /// <summary>
    /// These are bare file names with no directory part.
    /// </summary>
    public static string s_SDItemInfo = "iteminfo.bytes";
    public static string s_SDMusicInfo = "musicinfo.bytes";
    public static string s_SDAchieveInfo = "achievement.bytes";
    public static string s_SDEffectInfo = "EffectInfo.bytes";
    public static string s_SDLevExpInfo = "LevExp.bytes";
    public static string s_SDChatMotion = "chatmotion.bytes";
    public static string s_SDChatDeny = "chatdeny.txt";
    public static string s_SDLoadingTip = "loadingtip.txt";
    public static string s_SDSystemTip = "systemtip.txt";
    public static string s_SDShareTip = "share.txt";
    public static string s_SDCoupleIntimacyInfo = "CoupleIntumacy.bytes";
    public static string s_SDWeddingRoomInfo = "WeddingInfo.bytes";
    public static string s_SDStudioInfo = "PhotoStudioInfo.bytes";
    public static string s_SDAmusementInfo = "Amusement.bytes";
    public static string s_SDLanternInfo = "MagicLamp.bytes";
    public static string s_SDTransAni = "TransformAni.bytes";
    public static string s_SDRoleName = "RandomRoleName.bytes";

    /// <summary>
    /// GlobalFunc.SetFont copies this to every label with no font or the pr_ui-font font, so while
    /// it is null those labels get a null font.
    /// </summary>
    public static UIFont s_UIFont = null;

    public static PlayerTitle s_PlayerTitle = null;
    public static ChatBubble s_ChatBubble = null;

    public static int s_IdleVSync = 2;
    public static int s_PlayVSync = 0;

    /// <summary>
    /// These initializers run after the path fields above have already read AppDir. They reset
    /// s_AppDir, and on Android s_StorageDir, to null, so the next read of AppDir calls GetAppDir
    /// again.
    /// </summary>
    private static string s_AppDir = null;
    private static string s_StorageDir = null;
    private static string s_StorageRootDir = null;
    private static string s_PackageSize = null;
    private static Package_Type sPackageType = Package_Type.Invalid;

    public static string AppDir
    {
        get
        {
            if (s_AppDir == null)
            {
                s_AppDir = GlobalFunc.GetAppDir();
            }
            return s_AppDir;
        }
    }

    public static string StorageDir
    {
        get
        {
            // A null result is not cached. In editor and Windows builds GetStorageDir returns
            // null, so every read calls it again and yields null.
            if (s_StorageDir == null)
            {
                s_StorageDir = GlobalFunc.GetStorageDir();
            }
            return s_StorageDir;
        }
    }

    public static string StorageRootDir
    {
        get
        {
            // Only null triggers the call, so editor and Windows builds cache string.Empty after
            // the first read; PackageSize below works the same way.
            if (s_StorageRootDir == null)
            {
                s_StorageRootDir = GlobalFunc.GetStorageRootDir();
            }
            return s_StorageRootDir;
        }
    }

    public static string PackageSize
    {
        get
        {
            if (s_PackageSize == null)
            {
                s_PackageSize = GlobalFunc.GetPackageSize();
            }
            return s_PackageSize;
        }
    }

    public static Package_Type s_PackageType
    {
        get
        {
            // Invalid marks the value as unresolved. The first read maps GlobalFunc.IsNewPackage
            // true to New and false to Origin, so editor and Windows builds get Origin unless a
            // value was set first.
            if (sPackageType == Package_Type.Invalid)
            {
                sPackageType = GlobalFunc.IsNewPackage() ? Package_Type.New : Package_Type.Origin;
            }
            return sPackageType;
        }

        set
        {
            // Setting a value skips the lookup, while setting Invalid makes the next read query
            // again.
            sPackageType = value;
        }
    }

    /// <summary>
    /// This is a constant with no setter or backing field, and s_Version below works the same way.
    /// </summary>
    public static Platform_Type s_Platform
    {
        get
        {
            return Platform_Type.YUENAN;
        }
    }

    public static Version_Type s_Version
    {
        get
        {
            return Version_Type.Free;
        }
    }
};
