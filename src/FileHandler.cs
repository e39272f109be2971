/*
 * Reads a save file as a flat run of 32-bit integers into the static inputData array, which every
 * instance and caller shares. Init only records whether the file exists; Load does not consult
 * that flag, and close clears the shared array.
 */
using System;
using System.Security.Cryptography;

using System.IO;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;


namespace Thrustr
{
	public class FileHandler
	{
        private const string EVENT_LABEL = "LAST EVENT";
        private const string EVENT_LOAD = "File Data LOAD...";
        private const string EVENT_WRITE = "Write to File...";
        private const string EVENT_DELETE = "File Delete...";

        private const string BUTTON_LOAD = "Read";
        private const string BUTTON_SAVE = "Write";
        private const string BUTTON_DELETE = "Delete";

        private const string SAVE_FILE = "/Documents/testdata.bin";
        /// <summary>
        /// Static, so the constructor resets the flag for all instances.
        /// </summary>
        private static bool isFileExist = false;


        private static int inputDataSize = 6;
		public static int[] inputData;

		public FileHandler() {
			isFileExist = false;
		}

        static public bool Init(string Fname)
        {
            isFileExist = File.Exists(Fname);
            return isFileExist;
        }


		static public bool Load(string Fname)
        {
            //
		    // Load test data //
		    //
		    BinaryReader loadReader = new BinaryReader(File.OpenRead(Fname));
			Int64 length = loadReader.BaseStream.Length;
			// size of data is 
			// 1. PlayerPosition
			// 2. PlayerHP;
			inputData = new int[length/4];
			// The count is the byte length divided by 4, so trailing bytes are ignored: a 26-byte
			// file yields 6 integers and its last 2 bytes are never read.
			for (int i = 0; i < (length/4); i++) {
				// BinaryReader reads each value as little-endian.
				Int32 readdata = loadReader.ReadInt32();
				inputData[i] = readdata;
			}
		
			loadReader.Close();
			loadReader.Dispose();
            return true;
		}
        
		public void close() {
			inputData = null;
		}
		~FileHandler() {
		}
		
	}
}
