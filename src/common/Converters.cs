/*
 * Supplies WPF value converters for bindings: validation errors to text, a date to text, image
 * bytes to a bitmap and back, and one-letter status codes to captions or icons. Each converter is
 * also a MarkupExtension whose ProvideValue returns a fresh instance, so XAML can use it inline
 * without declaring it as a resource first. Apart from the date and image converters, ConvertBack
 * throws NotImplementedException, so those converters work only in one-way bindings.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using NetScanW;
using NetBizCOM;
using nornelio.viewmodel;

namespace nornelio.common
{
    [ValueConversion(typeof(ReadOnlyObservableCollection<ValidationError>), typeof(string))]
    public class ValidationErrorsToString : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new ValidationErrorsToString();
        }

        /// <summary>
        /// Joins the error messages with newlines, so two errors "Required" and "Too long" give
        /// "Required\nToo long".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var err = value as ReadOnlyObservableCollection<ValidationError>;

            // Anything that is not a validation error collection, including null, yields an empty
            // string.
            if (err == null)
            {
                return string.Empty;
            }

            // An ErrorContent that is not a string becomes null, which string.Join writes as empty
            // text, leaving an empty line.
            return string.Join("\n", err.Select(e => e.ErrorContent as string).ToArray());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class SelectedDateCutureFormat : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new SelectedDateCutureFormat();
        }
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast directly to DateTime, so the binding must supply a DateTime.
            DateTime date = (DateTime)value;
            // Formats in the current thread culture; the culture argument is not used.
            return date.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Passes the incoming value back unchanged, without parsing it into a DateTime.
            return value;
        }

        #endregion
    }

    [ValueConversion(typeof(byte[]), typeof(BitmapImage))]
    public class ImageToByteConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new ImageToByteConverter();
        }
        #region IValueConverter Members

        /// <summary>
        /// Turns stored bytes into a bitmap by using a stream over them as the bitmap's source; a
        /// null or non-array value gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte[] byteValue = value as byte[];
            if (byteValue == null)
            {
                return null;
            }
            MemoryStream stream = new MemoryStream(byteValue);
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = stream;
            bitmapImage.EndInit();
            return bitmapImage;
        }

        /// <summary>
        /// Re-encodes the bitmap as JPEG, so a round trip turns any source format into JPEG and,
        /// because JPEG is lossy, need not return the original bytes.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage image = value as BitmapImage;
            if (image == null)
            {
                return null;
            }
            MemoryStream mstream = new MemoryStream();
            JpegBitmapEncoder enc = new JpegBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(image));
            enc.Save(mstream);
            // ToArray returns the encoded JPEG data alone, without the unused end of the buffer.
            return mstream.ToArray();
        }

        #endregion
    }

    [ValueConversion(typeof(string), typeof(string))]
    public class VisitStatusToFullText : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new VisitStatusToFullText();
        }
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Maps status "I" to "Signed In" and "O" to "Signed Out"; any other string, including
            // null, gives null, so nothing is shown.
            string str = (string)value;
            switch (str)
            {
                case "I":
                    return "Signed In";
                case "O":
                    return "Signed Out";
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    [ValueConversion(typeof(string), typeof(BitmapImage))]
    public class VisitStatusToImage : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new VisitStatusToImage();
        }
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = (string)value;
            // The same codes as VisitStatusToFullText pick an icon; relative URIs are resolved
            // against the application, so the images must exist at those paths.
            switch (str)
            {
                case "I":
                    return new BitmapImage(new Uri("/images/signin.png", UriKind.Relative));
                case "O":
                    return new BitmapImage(new Uri("/images/signout.png", UriKind.Relative));
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    [ValueConversion(typeof(string), typeof(BitmapImage))]
    public class StatusToImage : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new StatusToImage();
        }
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = (string)value;
            // Status "A" shows the active icon and "D" the inactive one; every other value,
            // including null, gives no image.
            switch (str)
            {
                case "A":
                    return new BitmapImage(new Uri("/images/activestate.png", UriKind.Relative));
                case "D":
                    return new BitmapImage(new Uri("/images/inactivestate.png", UriKind.Relative));
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }


}
