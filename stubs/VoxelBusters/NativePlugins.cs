// Stand-in for the native share sheet (VoxelBusters.NativePlugins): ShowView keeps the last shared
// text and image (NPBinding.Sharing.LastText / LastImage) and answers COMPLETED.
using System;
using UnityEngine;
using VoxelBusters.NativePlugins.Internal;
using VoxelBusters.NativePlugins.Sharing;

namespace VoxelBusters.NativePlugins
{
    /// <summary>
    /// Declares share results, a share sheet that holds text, a URL and an image with its PNG
    /// bytes, and static entry points whose ShowView records the sheet and reports completion.
    /// </summary>
    public enum eShareResult { CLOSED, COMPLETED }

    public class ShareSheet
    {
        public string Text { get; set; }
        public string URL { get; set; }
        public byte[] ImageData { get; private set; }
        internal Texture2D Image { get; private set; }

        public void AttachImage(Texture2D texture)
        {
            Image = texture;
            ImageData = texture == null ? null : texture.EncodeToPNG();
        }
    }

    public static class NPBinding
    {
        public static readonly NativeUI UI = new NativeUI();
        public static readonly ShareService Sharing = new ShareService();
    }
}

namespace VoxelBusters.NativePlugins.Internal
{
    /// <summary>Native UI placement: nothing to place without a screen.</summary>
    public class NativeUI
    {
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }
}

namespace VoxelBusters.NativePlugins.Sharing
{
    public class ShareService
    {
        public string LastText { get; private set; }
        public Texture2D LastImage { get; private set; }

        public void ShowView(ShareSheet shareSheet, Action<eShareResult> onCompletion)
        {
            LastText = shareSheet.Text;
            LastImage = shareSheet.Image;
            Debug.Log("Share sheet: " + shareSheet.Text);
            onCompletion(eShareResult.COMPLETED);
        }
    }
}
