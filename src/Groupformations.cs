/*
 * Loads a groupformations .bin file into Formation objects, writes edited lists back to it, and
 * exports them as text. Loading reads a 16-bit formation count and a 16-bit field that must be
 * zero, then builds one Formation per count from the stream. It raises progress events along the
 * way and keeps the result both as an array and as a FormationsList. Saving writes every formation
 * to a temporary file, patches the count into its first bytes and then replaces the original file.
 * The add, replace and delete helpers leave stored state alone and return new FormationsList
 * objects for the caller to keep.
 */
using System;
using System.Collections;
using System.IO;

namespace ETW_Formations_Extractor
{
    public class Groupformations
    {
        /// <summary>
        /// Set by LoadFromFile before loading, and used by Save as the file to replace.
        /// </summary>
        private string binfilename;
        /// <summary>
        /// Reset at the start of each load and set to true only by OnModified.
        /// </summary>
        bool isModified;
        Formation[] formationsArray;
        FormationsList formations;
        /// <summary>
        /// Read from the first two bytes of the file; being a ushort, it caps the count at 65535.
        /// </summary>
        ushort formationsCount;
        /// <summary>
        /// The second 16-bit header field; loading rejects any value other than zero.
        /// </summary>
        ushort magic16;		

        public string Filepath
        {
            get { return this.binfilename; }
        }
        public int FormationsCount
        {
            get { return this.formationsCount; }
        }
        public Formation[] FormationsArray
        {
            get { return this.formationsArray; }
        }
        public FormationsList FormationsList
        {
            get { return this.formations; }
        }
        public bool IsModified
        {
            get { return this.isModified; }
        }


        /// <summary>
        /// The stream is opened read-write because loading also appends bytes to the file. Events
        /// fire in this order: HeaderLoaded, then one FormationLoaded per formation, then
        /// FinishedLoading, and the last one only if nothing threw.
        /// </summary>
        private void LoadFromBinFile(string filename)
        {
            this.isModified = false;
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite);
            BinaryReader binReader = new BinaryReader(fs);

            try
            {
                // grab first part of header
                this.formationsCount = binReader.ReadUInt16();
                this.magic16 = binReader.ReadUInt16();

                // A non-zero value throws before any formation is read, and the finally block
                // still closes the file.
                if (magic16 != 0)
                    throw new Exception("Unknown groupformations bin file format");

            
                OnHeaderLoaded();

                // go to end of file
                fs.Seek(0, SeekOrigin.End);
                // write extra bytes at the end to make sorting function more reliable
                // during load, these extra bytes are ignored
                try
                {
                
                    // Each load adds these four zero bytes to the file on disk. An IOException
                    // here is printed to the console and loading carries on.
                    for (int i = 0; i<4; i++)
                        fs.WriteByte(0x00);
                }
                catch (IOException ex)
                {
                    Console.WriteLine(ex.Message + "File Error");
                }

                fs.Seek(0, SeekOrigin.Begin);
                // Skips the 4-byte header so the first FormationLoad starts at the first formation
                // record.
                fs.Seek(4,SeekOrigin.Begin);

                // This local hides the field of the same name until it is stored below. A count of
                // 0 gives an empty array and no FormationLoaded events.
                Formation[] formationsArray = new Formation[formationsCount];
                for (int i=0; i<formationsCount; i++)
                {
                    // The loop never seeks between records, so each FormationLoad reads from
                    // wherever the previous one left the shared stream.
                    FormationLoad loadFormation = new FormationLoad(fs);
                    Formation f = loadFormation.Formation;
                    formationsArray[i] = f;
                    OnFormationLoaded();
                }
            
                // The fields are replaced only after every record has loaded, so a failure partway
                // keeps the previous list.
                this.formationsArray = formationsArray;
                this.formations = new FormationsList(formationsArray);
            }
            finally
            {
                // Closed on a failed load too, so the file is not left open.
                binReader.Close();
                fs.Close();
            }
            // Sits outside the try, so it is skipped whenever loading throws.
            OnFinishedLoading();
        }

        public void LoadFromFile(string filename)
        {
            // The extension test ignores case, so .BIN is accepted too; any other extension throws
            // without touching binfilename.
            if (Path.GetExtension(filename).Equals(".bin",StringComparison.InvariantCultureIgnoreCase))
            {
                // Stored before loading, so Filepath names this file even if the load then fails.
                this.binfilename = filename;
                LoadFromBinFile(this.binfilename);
            }
            else
                throw new Exception("Unknown groupformation type");
        }

        public void Save(FormationsList formations)
        {
            // Writing to a new temporary file leaves the original untouched until every formation
            // has been written.
            string fileName = Path.GetTempFileName();
            BinFileWriter writer = new BinFileWriter(fileName);

            writer.WriteHeader();
            
            int i = 0;
            foreach (Formation formation in formations)
            {
                writer.WriteFormation(
                    formation.FormationName,
                    formation.FormationPriority,
                    formation.FormationType,
                    formation.CountArtillery,
                    formation.CountCavalry,
                    formation.CountInfantry,
                    formation.AllowedFactionsCount,
                    formation.AllowedFactions,
                    formation.FormationBlocksCount,
                    formation.FormationBlocksList);

                // Counts the formations actually written; this number becomes the header count.
                i++;
            }

            writer.Close();
            // Runs after the writer is closed, so the count is patched onto the finished temporary
            // file.
            WriteHeader(i, fileName);

            // Replaces the file recorded by LoadFromFile with the temporary one.
            File.Delete(this.binfilename);
            File.Move(fileName, this.binfilename);
        }

        /// <summary>
        /// Opens an existing file and overwrites only its first bytes, leaving the rest as written.
        /// </summary>
        private void WriteHeader(int formationsCount, string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);
        
            fs.Seek(0,SeekOrigin.Begin);
            // At the beginning of the file, we write the nr of formations in the bin
            bw.Write(formationsCount);
            bw.Flush();
            // Closing the writer also closes the file stream, which Save relies on before it moves
            // the file.
            bw.Close();
        }

        public FormationsList AddFormation(Formation formation, FormationsList formations, int formationsCount, int formationNumber)
        {
            // Like the other list helpers, this reads only its arguments and returns a new
            // FormationsList; the formations field and formationsCount stay unchanged.
            Formation[] formationsArray = formations.CopyToArray(formationsCount);
            formationsArray = AddFormationToArray(formation, formationsArray, formationsCount, formationNumber);
            formations = new FormationsList(formationsArray);
            return formations;
        }

        private Formation[] AddFormationToArray(Formation formationNamed, Formation[] formationsArray, int formationsCount, int formationNumber)
        {
            // formationNumber is 1-based and may run from 1 to formationsCount + 1. Example: [A,
            // B, C] with formationNumber 2 gives index 1 and the result [A, new, B, C].
            formationNumber = formationNumber - 1;

            // Rejects an input array that already has a spare slot.
            if (formationsArray.Length == formationsCount+1)
                throw new ArgumentException("Formations Array is already full.");

            Formation[] tempFormationsArray = new Formation[formationsCount];
            formationsArray.CopyTo(tempFormationsArray, 0);
            Formation[] formationReturned = new Formation[formationsCount + 1];

            for (int i = 0; i < formationNumber; i++)
            {
                formationReturned[i] = tempFormationsArray[i];
            }
            formationReturned[formationNumber] = formationNamed;
            for (int i = formationNumber; i < formationsCount; i++)
            {
                // Entries from the insertion index onward shift up by one.
                formationReturned[i+1] = tempFormationsArray[i];
            }
            return formationReturned;
        }

        public FormationsList ReplaceFormation(Formation formation, FormationsList formations, int formationsCount, int formationNumber)
        {
            Formation[] formationsArray = formations.CopyToArray(formationsCount);
            formationsArray = ReplaceFormationInArray(formation, formationsArray, formationsCount, formationNumber);
            formations = new FormationsList(formationsArray);
            return formations;
        }

        private Formation[] ReplaceFormationInArray(Formation formationNamed, Formation[] formationsArray, int formationsCount, int formationNumber)
        {
            Formation[] tempFormationsArray = new Formation[formationsCount];
            formationsArray.CopyTo(tempFormationsArray, 0);

            // 1-based, so formationNumber 1 replaces index 0; the list length does not change.
            int i = formationNumber -1;
            tempFormationsArray[i] = formationNamed;

            return tempFormationsArray;
        }

        public FormationsList DeleteFormation(FormationsList formations, int formationsCount, int formationNumber)
        {
            Formation[] formationsArray = formations.CopyToArray(formationsCount);
            formationsArray = DeleteFormationFromArray(formationsArray, formationsCount, formationNumber);
            formations = new FormationsList(formationsArray);
            return formations;
        }

        private Formation[] DeleteFormationFromArray(Formation[] formationsArray, int formationsCount, int formationNumber)
        {
            Formation[] tempFormationsArray = new Formation[formationsCount];
            formationsArray.CopyTo(tempFormationsArray, 0);
            // One entry shorter; with formationsCount 0 the size is -1 and array creation throws
            // OverflowException.
            Formation[] formationReturned = new Formation[formationsCount - 1];

            for (int i = 0; i < formationNumber - 1; i++)
            {
                formationReturned[i] = tempFormationsArray[i];
            }
            // Skips index formationNumber - 1. Example: [A, B, C, D] with formationNumber 2 gives
            // [A, C, D].
            for (int i = formationNumber; i < formationsCount; i++)
            {
                formationReturned[i - 1] = tempFormationsArray[i];
            }
            return formationReturned;
        }

        public void SaveToTxtFile(string filename)
        {
            // Exports the list in the formations field, which only loading sets. It therefore
            // needs a prior successful load and shows the list as loaded, not lists returned by
            // the add, replace or delete helpers.
            BinFileExtractor writer = new BinFileExtractor(filename);

            writer.WriteHeader();	// write a header on the top of the file
            writer.WriteComment("Extract from Empire: Total War by Braritix.");
            // Raised once before any formation is written; FormationWritten then fires once per
            // formation.
            OnHeaderAndCommentWritten();

            foreach (Formation formation in formations)
            {
                writer.WriteFormation(
                    formation.FormationName, 
                    formation.FormationPriority,
                    formation.FormationType,
                    formation.CountArtillery,
                    formation.CountCavalry,
                    formation.CountInfantry,
                    formation.AllowedFactionsCount,
                    formation.AllowedFactions,
                    formation.FormationBlocksCount,
                    formation.FormationBlocksList);
                OnFormationWritten();
            }

            writer.Close();
        }

        /// <summary>
        /// An empty base type; each subclass carries only the data its kind of action needs.
        /// </summary>
        public abstract class FormationsAction 
        {

        }

        public class DeleteFormationAction : FormationsAction
        {
            public DeleteFormationAction()
            {
            }
        }
        public class AddFormationAction : FormationsAction
        {
            public string formationName;
            public AddFormationAction(string formationNameToAdd)
            {
                this.formationName = formationNameToAdd;
            }
        }
        public class ReplaceFormationAction : FormationsAction
        {
            public string formationName;
            public ReplaceFormationAction(string replacementFormationName)
            {
                this.formationName = replacementFormationName;
            }
        }
        public class RenameBinFileAction : FormationsAction
        {
            public string filename;
            public RenameBinFileAction(string newFilepath)
            {
                this.filename = newFilepath;
            }
        }


        /// <summary>
        /// Progress events for loading and text export. Each is raised with EventArgs.Empty through
        /// the On methods below, which skip the call when no handler is attached.
        /// </summary>
        public event EventHandler HeaderLoaded;
        public event EventHandler FormationLoaded;
        public event EventHandler FinishedLoading;
        public event EventHandler HeaderAndCommentWritten;
        public event EventHandler FormationWritten;
        
        void OnHeaderLoaded()
        {
            if(HeaderLoaded != null)
                HeaderLoaded(this, EventArgs.Empty);
        }
        void OnFormationLoaded()
        {
            if(FormationLoaded != null)
                FormationLoaded(this, EventArgs.Empty);
        }
        void OnFinishedLoading()
        {
            if(FinishedLoading != null)
                FinishedLoading(this, EventArgs.Empty);
        }
        void OnHeaderAndCommentWritten()
        {
            if(HeaderAndCommentWritten != null)
                HeaderAndCommentWritten(this, EventArgs.Empty);
        }
        void OnFormationWritten()
        {
            if(FormationWritten != null)
                FormationWritten(this, EventArgs.Empty);
        }

        public event EventHandler Modified;
        /// <summary>
        /// Internal so other classes in this assembly can flag changes; the flag stays set until
        /// the next load resets it.
        /// </summary>
        internal void OnModified() {
            isModified = true;
            if(Modified != null)
                Modified(this, EventArgs.Empty);
        }

        private FormationsAction action;
        public FormationsAction Action {
            get { return action; }
        }


    }

    //classe das formações
    public class FormationsList : IEnumerable
    { 
        /// <summary>
        /// This list's own array slots, filled by the constructor.
        /// </summary>
        private Formation[] formations;

        public FormationsList(Formation[] fArray)
        {
            // Copies element references into a new array, so replacing slots in fArray later does
            // not change this list.
            formations = new Formation[fArray.Length];
         
            for (int i = 0; i < fArray.Length; i++)
            {
                formations[i] = fArray[i];
            }
        }

        //enumerator definition
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Explicit implementation, so foreach works but a direct GetEnumerator call needs an
            // IEnumerable cast. The enumerator reads this list's array directly.
            return new FormationsListEnum(formations);
        }

        //copy array procedure
        public Formation[] CopyToArray(int arrayLength)
        {
            // Returns the first arrayLength formations, and a length above the stored count throws
            // IndexOutOfRangeException. The Groupformations helpers pass the count they were
            // given, so that count must not exceed the list size.
            Formation[] formationsArray = new Formation[arrayLength];
		
            for (int i = 0; i < arrayLength; i++)
            {
                formationsArray[i] = formations[i];
            }
            return formationsArray;
        }
   }

    //enumerator class
    internal class FormationsListEnum : IEnumerator
    {
        public Formation[] formations;
       
        /// <summary>
        /// -1 means before the first element, so MoveNext must run before Current is read.
        /// </summary>
        int position = -1;

        public FormationsListEnum(Formation[] list)
        {
            formations = list;
        }

        public bool MoveNext()
        {
            position++;
            // Increments first: with 2 formations, MoveNext returns true, true, then false.
            return (position < formations.Length);
        }

        public void Reset()
        { position = -1; }
       
        public object Current
        {
            get
            {
                // Out-of-range positions are reported as InvalidOperationException, the exception
                // IEnumerator uses for reads before the start or past the end.
                try
                {
                    return formations[position];
                }
                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
