/// <summary>
/// Four enums naming package, platform, version and OS kinds; declaration order alone fixes each
/// value.
/// </summary>
public enum Package_Type
{
    Invalid,
    New,        // 基础包，资源另行下载
    Origin,     // 完整包
}

public enum Platform_Type
{
    YUENAN,
    WL91,
    BAIDU,
    MIUI,
    DownJoy,
    PPHelp,
    ANZHI,
    TONGBUTUI,
    VIVO,
    KUAIYONG,
    MUMAYI,
    AISI,
}

public enum Version_Type
{
    Free,
}

public enum Phone_OS
{
    Android,
}
