/*
 * Represents a logo image by file name and raw bytes, mapped to the Logo table, where only ID and
 * Filename are persisted. The file-path constructor loads the image through Bitmap and converts it
 * with ImageHelper, and equality relies on ID and Filename alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using AlraNix.Helper;

namespace AlraNix.DTO
{
    [Table("Logo")]
    public class ECRLogoDTO : IEquatable<ECRLogoDTO>
    {
        #region  properties
        [Key]
        public long ID { get; set; }

        public string Filename { get; set; }
        [NotMapped]
        public byte[] AsByteArray { get; set; }
        #endregion

        #region  ctor
        public ECRLogoDTO(ECRLogoDTO pOther)
        {
            // The byte array is shared by reference with the source, not duplicated.
            AsByteArray = pOther.AsByteArray;
            Filename = pOther.Filename;
            ID = pOther.ID;
        }
        public ECRLogoDTO(string pFilename)
        {
            if (File.Exists(pFilename) == false)
            {
                throw new ArgumentException("Logo does not exist");
            }
            Filename = pFilename;
            // The bitmap is disposed right after conversion, which releases the resources it holds
            // on the image file.
            var imBmp = new Bitmap(pFilename);
            AsByteArray = ImageHelper.ConvertBitmapToByteArray(imBmp);
            imBmp.Dispose();
        }
        public ECRLogoDTO()
        { }
        #endregion
        #region  Equality
        public override bool Equals(object pObj)
        {
           return Equals(pObj as ECRLogoDTO); 
        }

        public bool Equals(ECRLogoDTO pOther)
        {
            if (pOther == null) { return false; }
            if (ID != pOther.ID) { return false; }
            if (Filename != pOther.Filename) { return false; }
            return true;
        }
        #endregion
    }
}
