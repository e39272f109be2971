/*
 * Draws text from a bitmap font sheet as sprites, measures the width of strings, and animates and
 * removes drawn strings. The constructor loads the sheet and fills CharTiles, which must happen
 * before print, countWidth or count1st index into the tables. print maps each character to a
 * CharTiles index, creates a CharTile per glyph and gathers them in one SpriteList per string,
 * registered in ActiveStrings and DisplayedTiles. Update runs timers, fading and falling for those
 * strings, then repositions every glyph. Clean and CleanAll tear strings down by ID. All lists are
 * static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Thrustr
{
    public class NewFont
    {
        /// <summary>
        /// The constructor sets both of these to 64; nothing else in this class reads them.
        /// </summary>
        public static int FontWidth;
        public static int FontHeight;

        /// <summary>
        /// Shared by every string: each string's SpriteList and every CharTile is built from this
        /// one sheet.
        /// </summary>
        public static TextureInfo FontSheet;
        //info on active strings
        public static List<StringContent> ActiveStrings = new List<StringContent>();
        //add/subtract to counter
        private int NextID = 100;
        //info on all drawn characters
        public static List<CharTile> DisplayedTiles = new List<CharTile>();

        /// <summary>
        /// Members are in the same order as DefaultColors, so a cast such as (int)MyColors.RED
        /// gives 4, the index of Colors.Red, to pass as the colour argument.
        /// </summary>
        public enum MyColors { WHITE, BLACK, BLUE, GREEN, RED, GREY, MAGENTA, YELLOW, CYAN, PINK, PURPLE, LIGHT_BLUE, LIME, ORANGE, LIGHT_CYAN, LIGHT_GREY, MEDIUM_GREY, DARK_GREEN, FRESH_BLUE, DARK_RED, MEDIUM_GREEN };
        //colour storage for colour sprites
        public static Vector4[] DefaultColors =
          {
            Colors.White,//white
            Colors.Black,//black
            Colors.Blue,//blue
            Colors.Green,//green
            Colors.Red,//red
            Colors.Grey60,//grey
            Colors.Magenta,//magenta
            Colors.Yellow,//yellow
            Colors.Cyan,//cyan
            Colors.Pink,//pink
            Colors.Purple,//purple
            Colors.LightBlue,//lightblue
            Colors.Lime,//lime
            Colors.Orange,//orange
            Colors.LightCyan,//lightcyan
            Colors.Grey90,//lightgrey
            Colors.Grey60,//mediumgrey
            new Vector4(0,0.8f,0,1),//darkgreen
            new Vector4(0.6f,0.8f,0.9f,1),//freshblue
            new Vector4(0.8f,0,0,1),//darkred
            new Vector4(0,0.9f,0,1)//mediumgreen
          };

        /// <summary>
        /// Advance width in pixels for each CharTiles index, with 86 entries (indices 0 to 85).
        /// print adds a 3 pixel gap to each entry; the width counters do not.
        /// </summary>
        public static int[] Font2PropSpace =
            {18, 19, 18, 18, 16, 16, 20, 19, 10, 19, 20, 15, 24, 20, 19, 19, 20, 18, 20, 19, 20,
            19, 24, 19, 19, 19, 17, 22, 21, 21, 21, 21, 21, 21, 21, 22, 7, 19, 24, 20, 28, 8, 18,
            20, 7, 18, 7, 8, 35, 12, 12, 15, 20, 9, 34, 13, 20, 19, 19, 19, 19, 16, 16, 16, 16,
            8, 8, 8, 8, 20, 20, 20, 20, 19, 19, 19, 19, 19, 19, 19, 18, 26, 20, 20, 10, 10};

        //for characters 192 and above - convert to a viable character for display
        public static int[] Extension192Plus =
            {58, 57, 59, 60, 61, 56, 0, 80, 63, 62, 64, 61, 67, 66, 68, 65, 0, 82,
            75, 74, 76, 77, 73, 0, 78, 71, 70, 72, 69, 0, 0, 0,
            58, 57, 59, 60, 61, 56, 0, 80, 63, 62, 64, 61, 67, 66, 68, 65, 0, 82,
            75, 74, 76, 77, 73, 0, 78, 71, 70, 72, 69, 0, 0, 0};

        //for as the unicode order is not the same as CharTiles order, we need a lookup table
        public static int[] afterspace = { 36, 37, 38, 37, 39, 40, 41, 37, 37, 37, 37, 42, 43, 44, 45 };

        //array for all the characters that I can display

        public static List<Tile> CharTiles = new List<Tile>();


        //constructor
        public NewFont()
        {
            //initialise variables

            FontWidth = 64;
            FontHeight = 64;

            // The sheet is treated as a 16 by 16 grid of tiles.
            FontSheet = new TextureInfo(new Texture2D("Application/Data/font2.png", false), new Vector2i(16, 16)); // 16x16

            for (int sy = 0; sy < 7; sy++)
            {
                for (int sx = 0; sx < 16; sx++)
                {
                    // The sheet is flipped vertically, so CharTiles[i] is column i % 16 and row 15
                    // - i / 16. For example, index 35 is column 3, row 13. Seven rows give 112
                    // tiles.
                    Tile Tile = new Tile(FontSheet, sx, 15 - sy);//15 - y this is beacuse y is nromally displayed from top to bottom
                    CharTiles.Add(Tile);
                }
            }
        }

        /// <summary>
        /// Copies an h by w block of 4 byte pixels out of src into dst, which is packed with no
        /// padding, so dst needs at least h * w * 4 bytes (16384 for the defaults). dx is a byte
        /// offset within a source row, not a pixel count, and pitch is the source row length in
        /// bytes.
        /// </summary>
        public void Cut(int dx, int dy, int pitch, byte[] src, byte[] dst, int h = 64, int w = 64)
        {
            for (int sy = 0; sy < h; ++sy)
            {
                for (int sx = 0; sx < w * 4; ++sx)
                {
                    // Source row dy + sy starts at (dy + sy) * pitch. Destination rows are w * 4
                    // bytes apart.
                    dst[sy * w * 4 + sx] = src[(dy + sy) * pitch + (dx + sx)];
                }
            }
        }

        //returns the width of one character for positioning other elements.
        public int count1st(string Text)
        {
            // Measures only the first character, using the same mapping as countWidth but without
            // print's 3 pixel gap. A character that matches no range gives 0.
            int Width = 0;

            char c;

            int Index = 0;
            int ch = 0;
            // An empty string throws IndexOutOfRangeException here.
            c = Text[ch];

            Index = -1;    //array position for current char



            if (c == ' ')			//do space
            {
                //then shift next character by a space (16px) and return
                Width += 16;
                return Width;
            }
            else if (c == 169)
            {
                //then shift next character by a space (16px) and return
                Width += 16;
                return Width;
            }

            if ((c >= 33) && (c <= 47))
                Index = afterspace[c - 33];

            if ((c >= '0') && (c < ':'))
            {
                if (c == '0')
                    c = ':';
                // Zero sits after nine in the sheet: '1' gives 26, '9' gives 34, and '0' (moved to
                // ':') gives 10 + 25 = 35.
                Index = c - '0' + 25;
            }

            if (c >= 'a')
            {
                // Every code at or above 'a' is shifted, including accented ones, so 233 becomes
                // 201. Because the upper 32 entries of Extension192Plus repeat the lower 32, the
                // shifted code picks the same index that print uses unshifted.
                c = (char)(c - 32);
            }


            if ((c >= 'A') && (c <= 'Z'))
            {
                Index = c - 'A';
            }

            // Codes from 192 to 255 use Extension192Plus, which has 64 entries; anything above
            // 255 after the shift matches no range. Entries of 0 draw as 'A'.
            if ((c >= 192) && (c <= 255))
            {
                Index = Extension192Plus[c - 192];
            }

            if (Index != -1)
                Width += Font2PropSpace[Index];
            return Width;
        }

        //returns the width of a given string
        public int countWidth(string Text)
        {
            // Sums advance widths over the whole string. Spaces and code 169 count 16 each,
            // unmatched characters count 0, and no 3 pixel gap is added, so this runs shorter than
            // what print lays out.
            int Width = 0;

            char c;

            int Index = 0;
            int ch = 0;

            while (ch < Text.Length)
            {
                c = Text[ch];

                Index = -1;    //array position for current char



                if (c == ' ')			//do space
                {
                    //then shift next character by a space (16px) and return
                    Width += 16;
                }
                else if (c == 169)
                {
                    //then shift next character by a space (16px) and return
                    Width += 16;
                }
                else
                {

                    if ((c >= 33) && (c <= 47))
                        Index = afterspace[c - 33];

                    if ((c >= '0') && (c < ':'))
                    {
                        if (c == '0')
                            c = ':';
                        Index = c - '0' + 25;
                    }

                    if (c >= 'a')
                    {
                        c = (char)(c - 32);
                    }


                    if ((c >= 'A') && (c <= 'Z'))
                    {
                        Index = c - 'A';
                    }

                    if ((c >= 192) && (c <= 255))
                    {
                        Index = Extension192Plus[c - 192];
                    }

                    if (Index != -1)
                        Width += Font2PropSpace[Index];

                }
                ch++;
            }
            return Width;
        }

        #region PrintCentre, PrintScreen,Print
        /// <summary>
        /// Draws Text so that its laid-out width is centred on Xpos. All other arguments pass
        /// straight through to print.
        /// </summary>
        public void PrintCentre(float Xpos, float Ypos, string Text, float scale, int ID, bool Reprint = false, int Timer = -1, float Rotation = 0, float RateToFade = 0, float fallrate = 0, float StartAlpha = 1, int col = 0)
        {
            //centre the string on Xpos
            float StrLength = (countWidth(Text) + (Text.Length * 3)) * scale;
            // Adds the 3 pixel gap per character that countWidth leaves out. For "AB" at scale 1:
            // (18 + 19 + 2 * 3) * 1 = 43, so Xpos moves left by 21.5.
            Xpos -= StrLength / 2;
            print(Xpos, Ypos, Text, scale, ID, Reprint, Timer, Rotation, RateToFade, fallrate, StartAlpha, col);
        }

        public void PrintScreen(float Xpos, float Ypos, string Text, float scale, int ID, bool Reprint = false, int Timer = -1, float Rotation = 0, float RateToFade = 0, float fallrate = 0, float StartAlpha = 1, int col = 0)
        {
            //print relative to the top left of the screen as seen by the camera
            float prntX = AppMain.nCamera.Center.X - (Defs.SCREEN_WIDTH / 2);
            // For a 960 by 544 screen with the camera centred at (500, 300), Xpos 10 and Ypos 20
            // land at (30, 552): Ypos grows downward from the top edge.
            float prntY = AppMain.nCamera.Center.Y + (Defs.SCREEN_HEIGHT / 2);
            print(prntX + Xpos, prntY - Ypos, Text, scale, ID, Reprint, Timer, Rotation, RateToFade, fallrate, StartAlpha, col);
        }
        #endregion

        #region Print
        /// <summary>
        /// Builds one StringContent and one CharTile per drawable glyph, starting at (Xpos, Ypos)
        /// and advancing a cursor along X. Timer -1 makes the string last until cleaned. Characters
        /// outside the handled ranges are skipped and do not move the cursor.
        /// </summary>
        public void print(float Xpos, float Ypos, string Text, float scale, int ID, bool Reprint = false, int Timer = -1, float Rotation = 0, float RateToFade = 0, float fallrate = 0, float StartAlpha = 1, int colours =0)
        {
			int Index;

            StringContent MyContent;
            float CursX = Xpos;
            float CursY = Ypos;

            #region id-jarisirenjoyin'itis
            // If a string with this ID is already showing the same text, the call returns and the
            // existing sprites are kept, so calling print every frame does not rebuild them.
            // Different text, or Reprint, replaces the string.
            if (ActiveStrings.Exists((StringContent) => StringContent.ID == ID))
            {
                if(!Reprint){
                StringContent s = ActiveStrings.Find(sc => sc.ID == ID);
                    if(s.text.Equals(Text))
                    {
                        return;
                    }
                }
                    Clean(ID);
            }
            #endregion

            MyContent = new StringContent();
            
            MyContent.Timer = Timer;

            // Generated IDs start at 101 and are stored only in the StringContent.
            if (ID == -1)
                ID = NextID = NextID + 1;

            MyContent.ID = ID;
            MyContent.text = Text;
            MyContent.PosX = Xpos;
            MyContent.PosY = Ypos;
            MyContent.PosYOffset = 0;
            MyContent.FadeRate = RateToFade;
            MyContent.FallAwayRate = fallrate;
            MyContent.Alpha = StartAlpha;
            // colours must be 0 to 20, the range of DefaultColors, or this line throws.
            MyContent.Colour = DefaultColors[colours];
            MyContent.spriteList = new SpriteList(FontSheet);

            // The string is registered before its glyphs are built, so Clean can find it by ID.
            ActiveStrings.Add(MyContent);




            char c;
            int ch = 0;

            while (ch < Text.Length)
            {
                c = Text[ch];

                #region logic for drawing each character

                if (c == ' ')//if space
                {
                    // Advances by 16 * scale with no 3 pixel gap, matching the 16 that countWidth
                    // counts for a space.
                    CursX += (16f * scale);
                }
                #region wibble
                else if (c == 169)
                {
                    // Code 169 draws the last tile that has a width entry (index 85), but the
                    // width counters treat it as a 16 pixel space.
                    Index = 85;
                    CharTile CT = new CharTile(CharTiles[Index], CursX, CursY, scale);
                    DisplayedTiles.Add(CT);
                    // The cursor moves by the glyph's table width plus the 3 pixel gap, scaled.
                    // For 'A' at scale 2: (3 + 18) * 2 = 42.
                    CursX += (3 + Font2PropSpace[Index]) * scale;

                    CT.StringID = ID;
                    CT.WhereIsMyContent = MyContent;
                    MyContent.spriteList.AddChild(CT.CSprite);
                    CT.CSprite.Color = MyContent.Colour;

                }
                #endregion
                else if ((c >= 33) && (c <= 47))
                //if data is a char between 33 and 47 -- i.e. ! " # ...
                {
                    Index = afterspace[c - 33];

                    CharTile CT = new CharTile(CharTiles[Index], CursX, CursY, scale);
                    DisplayedTiles.Add(CT);

                    CursX += (3 + Font2PropSpace[Index]) * scale;

                    CT.StringID = ID;
                    CT.WhereIsMyContent = MyContent;
                    MyContent.spriteList.AddChild(CT.CSprite);
                    CT.CSprite.Color = MyContent.Colour;
                }

                #region extension 192+

                else if ((c >= 192) && (c <= 255))
                    //if data is a special character "À.."
                {
                    // This range is tested before the letter branch, so accented codes are used
                    // unshifted here.
                    Index = Extension192Plus[c - 192];

                    CharTile CT = new CharTile(CharTiles[Index], CursX, CursY, scale);
                    DisplayedTiles.Add(CT);

                    CursX += (3 + Font2PropSpace[Index]) * scale;

                    CT.StringID = ID;
                    CT.WhereIsMyContent = MyContent;
                    MyContent.spriteList.AddChild(CT.CSprite);
                    CT.CSprite.Color = MyContent.Colour;
                    
                }
                #endregion
                

                else if ((c >= '0') && (c < ':'))
                {
                    //if data is numeral
                    if (c == '0')
                        c = ':';
                    //shift 0 to it's position in the sheet.

                    Index = c - '0' + 25;

                    CharTile CT = new CharTile(CharTiles[Index], CursX, CursY, scale);
                    DisplayedTiles.Add(CT);

                    CursX += (3 + Font2PropSpace[Index]) * scale;

                    CT.StringID = ID;
                    CT.WhereIsMyContent = MyContent;
                    MyContent.spriteList.AddChild(CT.CSprite);
                    CT.CSprite.Color = MyContent.Colour;
                }
                #region lowercase to upper
                else
                {
                    // Only 'a' to 'z' are shifted here. Anything else that is not 'A' to 'Z' is
                    // dropped.
                    if ((c >= 'a') && (c <= 'z'))
                    {
                        c = (char)(c - 32);
                    }
                    #endregion
                    #region perform action on uppcase letter
                    if ((c >= 'A') && (c <= 'Z'))
                    {
                        Index = c - 'A';//shift A to 0


                        CharTile CT = new CharTile(CharTiles[Index], CursX, CursY, scale);
                        DisplayedTiles.Add(CT);


                        CursX += (3 + Font2PropSpace[Index]) * scale;
                        CT.StringID = ID;
                        CT.WhereIsMyContent = MyContent;
                        MyContent.spriteList.AddChild(CT.CSprite);
                        CT.CSprite.Color = MyContent.Colour;
												
                        

                    }
                    #endregion
                    else
                    {
                        //ignore it
                    }

                }
                #endregion
                ch++;
            }
            MyContent.spriteList.Color = MyContent.Colour;
            // The string becomes visible only once its SpriteList joins the scene.
            AppMain.scene.AddChild(MyContent.spriteList);
            
        }
        #endregion

        #region Update
        /// <summary>
        /// Call once per frame. Timers, fading and falling apply only to strings whose Timer is not
        /// -1.
        /// </summary>
        public void Update()
        {
            int ID = -1;
            foreach (StringContent sc in ActiveStrings)
            {
                ID = -1;
                if (sc.Timer != -1)
                {

                    sc.Timer--;

                    if (sc.FadeRate != 0)
                    {
                        // With FadeRate 0.02 from Alpha 1, Alpha drops below 0 after about 51
                        // calls, and the string is then cleaned.
                        sc.Alpha -= sc.FadeRate;
                        if (sc.Alpha < 0)
                        {
                            sc.FadeRate = 0;
                            ID = sc.ID;
                            // Clean removes entries from ActiveStrings, which cannot change while
                            // this foreach runs. So the loop keeps one ID, stops, and cleans after
                            // the loop. Strings after the stopping point skip this call's tick.
                            break;

                        }
                    }
                    if (sc.FallAwayRate != 0)
                    {
                        // PosYOffset grows by FallAwayRate on every call.
                        sc.PosYOffset += sc.FallAwayRate;
                    }
                    if (sc.Timer == 0)
                    {
                        ID = sc.ID;
                        break;

                    }
                }
                sc.spriteList.Color.A = sc.Alpha;
            }
            if (ID != -1)
                Clean(ID);
            foreach (CharTile CT in DisplayedTiles)
            {
                CT.CSprite.Color.A = CT.WhereIsMyContent.Alpha;
                CT.CSprite.Quad.S = CT.MyTile.TexInfo.TileSizeInPixelsf * CT.Scale;
                // The offset is subtracted from the stored Position.Y on every call, so the drops
                // add up. With FallAwayRate 1 the offsets are 1, 2, 3 and the glyph has moved 1,
                // 3, 6 units.
                Vector2 pos = new Vector2(CT.Position.X, (CT.Position.Y -= CT.WhereIsMyContent.PosYOffset));
                CT.CSprite.Position = pos;
                // Called after the quad size is set, so the glyph is centred on its position at
                // the current scale.
                CT.CSprite.CenterSprite();
            }

        }
        #endregion

        #region CleanAll
        //used to clean absolutely every string off the stage
        public void CleanAll()
        {
            // Every active string's ID is queued, so a string with no drawn glyphs is cleaned too.
            foreach (StringContent SC in ActiveStrings)
            {
                KillList.Add(SC.ID);
            }
            // IDs are collected into KillList first because Clean removes entries from
            // ActiveStrings, which this loop could not iterate safely while it changed.
            foreach (int ID in KillList)
            {
                Clean(ID);

            }
            KillList.Clear();
        }
        #endregion
        #region Clean
        /// <summary>
        /// Removes the string's glyph sprites from its SpriteList and the SpriteList from the
        /// scene, then drops the string and its tiles from both lists. An unknown ID changes
        /// nothing.
        /// </summary>
        public void Clean(int ID)
        {
            StringContent myStringContent = ActiveStrings.Find((sc) => sc.ID == ID);
            if (myStringContent != null)//do I exist?
            {
                #region remove the sprites
                foreach (CharTile CT in DisplayedTiles)
                {
                    if (CT.StringID == ID)
                    {
                        CT.MyTile = null;
                        myStringContent.spriteList.RemoveChild(CT.CSprite, false);
                        CT.CSprite = null;
                    }
                }
                AppMain.scene.RemoveChild(myStringContent.spriteList, false);
				
                myStringContent.spriteList = null;
                #endregion
            }
            // Runs even if no StringContent matched, so stray tiles with this ID are also dropped.
            DisplayedTiles.RemoveAll(CT => CT.StringID == ID);
            ActiveStrings.RemoveAll(As => As.ID == ID);
        }
        #endregion
        /// <summary>
        /// Scratch list of IDs, filled and emptied within each CleanAll call.
        /// </summary>
        public static List<int> KillList = new List<int>();
    }
}
