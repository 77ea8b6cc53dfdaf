/*
 * Stores motion marks in a binary file made of a MaskSceleton header followed by the marks, and
 * reads them back. The writers set the header's NumberRecords to the mark count before calling
 * Save, and Load(BinaryReader) relies on that count to know how many Mark objects to read. The
 * file-name loaders catch any exception and return null. The writers delete an existing file first
 * and let exceptions propagate. Helpers build a per-user directory and a timestamped name for new
 * records.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GestureLibrary.Api;
using GestureLibrary.Impl;

namespace EditorMotionLibrary
{
    public static class StoridgeRecords
    {
        /// <summary>
        /// Save writes no count of its own, so the caller must already have set mask.NumberRecords
        /// to marks.Length or the file will not load back correctly.
        /// </summary>
        public static void Save(BinaryWriter writer, IMark[] marks, MaskSceleton mask)
        {
            mask.Save(writer);
            for (int i = 0; i < marks.Length; i++)
            {
                marks[i].Save(writer);
            }
        }

        /// <summary>
        /// Reads only the header and leaves the marks unread, so callers can check Seat or
        /// NumberRecords cheaply. A null result means the file could not be opened or parsed.
        /// </summary>
        public static MaskSceleton maskLoadInfo(string fileName)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    MaskSceleton mask = new MaskSceleton();
                    mask.Load(reader);
                    reader.Close();
                    return mask;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static IMark[] Load(string fileName)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    List<IMark> marks = Load(reader);
                    reader.Close();
                    return marks.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Each entry becomes a concrete Mark, whatever IMark type was saved.
        /// </summary>
        public static List<IMark> Load(BinaryReader reader)
        {
            MaskSceleton mask = new MaskSceleton();
            mask.Load(reader);
            int number = mask.NumberRecords;
            List<IMark> marks = new List<IMark>(number);
            for (int i = 0; i < number; i++)
            {
                Mark mark = new Mark();
                mark.Load(reader);
                marks.Add(mark);
            }
            return marks;
        }

        public static string CreateRecordDirectory()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\IxveMex\\";
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string CreateRecordName()
        {
            // The timestamp has one-second resolution, so two records made within the same second
            // get the same name, and AddNewRecord would replace the first.
            return "motion_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".sgs";
        }

        public static void AddNewRecord(IMark[] marks, bool seat, string fileName)
        {
            if (marks == null)
            {
                return;
            }
            // Deleting first lets FileMode.CreateNew succeed, since CreateNew throws if the file
            // already exists.
            FileInfo file = new FileInfo(fileName);
            if (file.Exists)
            {
                file.Delete();
            }
            using (FileStream stream = new FileStream(fileName, FileMode.CreateNew))
            {
                BinaryWriter writer = new BinaryWriter(stream);
                MaskSceleton mask = new MaskSceleton();
                mask.Seat = seat;
                mask.NumberRecords = marks.Length;
                Save(writer, marks, mask);
                writer.Close();
            }
        }

        public static void ReWrite(IMark[] marks, MaskSceleton mask, string fileName)
        {
            if (marks == null)
            {
                return;
            }
            FileInfo file = new FileInfo(fileName);
            if (file.Exists)
            {
                file.Delete();
            }
            using (FileStream stream = new FileStream(fileName, FileMode.CreateNew))
            {
                BinaryWriter writer = new BinaryWriter(stream);
                // This changes the caller's mask so its header count matches the marks written.
                mask.NumberRecords = marks.Length;
                Save(writer, marks, mask);
                writer.Close();
            }
        }
    }
}
