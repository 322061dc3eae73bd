/*
 * Wraps one Image for data binding: miniPhoto gives a thumbnail sized to the grid row height, and
 * olePhoto converts the picture to and from a byte array, with a null picture giving null from
 * both.
 */
using System.Drawing;
using System.IO;

namespace Comp
{
    public class ClassImage
    {
        private Image _Photo;
        public Image Photo
        {
            get { return _Photo; }
            set { _Photo = value; }
        }

        public Image miniPhoto
        {
            get
            {
                if (_Photo != null)
                {
                    // The thumbnail is 2 pixels shorter than ClassConfig.glRowH and keeps the
                    // aspect ratio, multiplying before the integer division: a row height of 22
                    // and a 400 by 200 photo give 20 high and 40 wide.
                    int thumbnailHeight = ClassConfig.glRowH - 2;
                    int thumbnailWidth = thumbnailHeight * _Photo.Width / _Photo.Height;
                    // If GetThumbnailImage throws, this is still null, and null is returned.
                    Image myThumbnail = null; 
                    try
                    {
                        myThumbnail = _Photo.GetThumbnailImage(thumbnailWidth, thumbnailHeight, null, System.IntPtr.Zero);
                        return myThumbnail;
                    }
                    catch  // словить перехват в дотнет 3.х
                    {
                        return myThumbnail;
                    }
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Картинка
        /// </summary>
        public byte[] olePhoto
        {
            get
            {
                if (_Photo == null) return null;
                // ImageConverter produces the image's bytes; the setter reads such bytes back with
                // Image.FromStream.
                ImageConverter converter = new ImageConverter();
                return (byte[])converter.ConvertTo(_Photo, typeof(byte[]));
            }
            set
            {
                if (value != null)
                    try
                    {
                        // The stream stays open, since an Image made by FromStream needs its
                        // stream for as long as the image lives.
                        MemoryStream stream = new MemoryStream(value);
                        _Photo = Image.FromStream(stream);
                    }
                    catch
                    {
                        // Bytes that are not a readable image are ignored, and the previous
                        // picture is kept.
                        ;
                    }
                else
                    _Photo = null;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ClassImage()
        {
            _Photo = null;
        }
        /// <summary>
        /// Деструктор
        /// </summary>
        ~ClassImage()
        {
            _Photo = null;
        }
    }
}
