// Stand-in for the maker's library SelvoVan.CommonClasses, which can't be had: only the members
// that the controls call.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SelvoVan.CommonClasses
{
    /// <summary>
    /// User settings whose values are bound to properties of a control of the same names.
    /// </summary>
    public abstract class CommonSettings : ApplicationSettingsBase
    {
        public abstract void BindSettings(Control control);

        /// <summary>
        /// Binds the control's property settingName to the setting of that name, both ways. The
        /// binding reads the setting again on every change of it, which Mono's Binding does not
        /// do by itself.
        /// </summary>
        protected void BindSetting(Control control, string settingName)
        {
            Binding binding = new Binding(settingName, this, settingName, true, DataSourceUpdateMode.OnPropertyChanged);
            control.DataBindings.Add(binding);
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == settingName)
                {
                    binding.ReadValue();
                    // Mono's DataGridView does not repaint when its BackgroundColor or GridColor is set.
                    control.Invalidate();
                }
            };
        }
    }

    public enum RGBColorOrder
    {
        RGB,
        BGR
    }

    public static class ImageConverter
    {
        private static readonly ImageAttributes rgbImageAttributes = new ImageAttributes();
        private static readonly ImageAttributes bgrImageAttributes = CreateBGRImageAttributes();

        /// <summary>Draws the colours as they are.</summary>
        public static ImageAttributes RGBImageAttributes
        {
            get { return rgbImageAttributes; }
        }

        /// <summary>Draws red as blue and blue as red.</summary>
        public static ImageAttributes BGRImageAttributes
        {
            get { return bgrImageAttributes; }
        }

        private static ImageAttributes CreateBGRImageAttributes()
        {
            ColorMatrix swapRedAndBlue = new ColorMatrix(new float[][] {
                new float[] { 0, 0, 1, 0, 0 },
                new float[] { 0, 1, 0, 0, 0 },
                new float[] { 1, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 } });
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(swapRedAndBlue);
            return attributes;
        }
    }

    public static class EventsHelper
    {
        /// <summary>
        /// Calls every subscriber of del with args; a null delegate does nothing.
        /// </summary>
        public static void Fire(Delegate del, params object[] args)
        {
            if (del == null)
            {
                return;
            }
            foreach (Delegate sink in del.GetInvocationList())
            {
                sink.DynamicInvoke(args);
            }
        }
    }

    /// <summary>
    /// The store of the events' images: a folder of image files.
    /// </summary>
    public static class BinaryDatabase
    {
        private static string folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BinaryDatabase");

        public static string Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        /// <summary>
        /// Deletes each file in the folder whose name is not in fileNames.
        /// </summary>
        public static void PurgeFiles(List<string> fileNames)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (string path in Directory.GetFiles(folder))
            {
                if (!fileNames.Contains(Path.GetFileName(path)))
                {
                    File.Delete(path);
                }
            }
        }
    }
}
