/*
 * Opens the native share sheet with text and a screenshot through VoxelBusters NativePlugins and
 * logs the result when the sheet closes.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Sharing;
using VoxelBusters.NativePlugins.Internal;
public class ShareManager : Singleton<ShareManager> {

    public ShareManager()
    {

    }

    public void Share(string text, string url, Texture2D screenShot)
    {
        ShareSheet _shareSheet = new ShareSheet();
        _shareSheet.Text = text;
        _shareSheet.AttachImage(screenShot);
        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        // The URL is cleared, so only the text and image are shared.
        _shareSheet.URL = null;
        Debug.Log("prePRESHARING: " + _shareSheet.URL + " " + _shareSheet.Text + " " + _shareSheet.ImageData.Length);
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }

    private void FinishedSharing(eShareResult _result)
    {
        Debug.Log("Finished sharing");
        Debug.Log("Share Result = " + _result);
    }
}
