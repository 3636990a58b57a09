/*
 * Wraps DockedWidget's attach and detach for the one media player.
 */
using UnityEngine;

public class MediaPlayerControl : DockedWidget<MediaPlayerControl>
{
    public static void AttachMedia(Transform dock)
    {
        Attach(dock);
    }

    public static void DettachMedia()
    {
        Dettach();
    }
}
