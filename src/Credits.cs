/*
 * Holds the game's end credits as static data: a single array of text entries, each pairing a
 * string with a size value and a colour from NewFont.MyColors. The class has no methods; the array
 * is built once by its static initializer and read by whatever code shows the credits. Entries sit
 * in the array in the same order as in the initializer, so the sequence of headings, role labels
 * and names is set purely by position.
 */
namespace Thrustr
{
	/// <summary>
	/// Acts only as a container with no instance state, so the nested struct and the static array
	/// are reached through the type name, as in Credits.CreditsList.
	/// </summary>
	public class Credits
	{
		/// <summary>
		/// One credits line. Because this is a struct with public fields, an element read into a
		/// local variable is a copy, and changing that copy leaves the array untouched; to change
		/// an entry in place, assign through the array index, for example CreditsList[3].Scale =
		/// 0.7f.
		/// </summary>
		public struct TextBlock
		{
		    /// <summary>
		    /// The string shown for the entry. One entry can carry several names joined by commas,
		    /// so a line of the list is not always one person, and it may hold symbols such as '©'
		    /// and '&amp;'.
		    /// </summary>
		    public string Text;
		    /// <summary>
		    /// Relative size of the entry, kept in a rough hierarchy: most section headings use 0.8
		    /// (one uses 0.9), role labels 0.5, most names 0.6, and the long special-thanks list
		    /// drops to 0.4 so its many entries come out smaller. For example, a heading at 0.8 is
		    /// 1.6 times the 0.5 of a role label. Nothing here limits the range; the values only
		    /// gain meaning in the code that draws them.
		    /// </summary>
		    public float Scale;
		    /// <summary>
		    /// Colour taken from NewFont.MyColors, chosen by role: DARK_GREEN for section headings,
		    /// FRESH_BLUE for job titles and 'performed by' or 'provided by' labels, WHITE for
		    /// names and body text. A new entry that follows this scheme matches its neighbours.
		    /// </summary>
		    public NewFont.MyColors Col;
		}
		
		
		/// <summary>
		/// Filled once by its initializer before first use, with a length fixed by that
		/// initializer, so adding a line means editing this list and nothing else holds a count.
		/// Sections follow one pattern: a heading entry, then a role label followed by one or more
		/// name entries, so a role covers every name up to the next label or heading. Some headings
		/// repeat the same text to open a new block. Inserting an entry shifts every later index,
		/// so any code that keeps positions into this array would then see different entries.
		/// </summary>
		public static Credits.TextBlock[] CreditsList = 
		{
			//Developer Project Team
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "Maple Forge"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 	Scale = 0.5f,	Text = "Executive Producer"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Pieter Vos"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Creative Director"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Jeroen Bakker"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Associate Producer"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Ruud Smits"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Programming"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Alan Marsh"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Helen Price"},
			
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "Maple Forge"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, Scale = 0.5f,	Text = "Graphics"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Tom Hartley"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Ruth Hartley-Moss"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Special Thanks"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Anneke Vos-Dekker"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Ingrid Mulder"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Grace Otieno"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Karen Marsh"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Bas Hofman"},
			
			//Publisher Project Team
			
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "Elrotro Publishing"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 	Scale = 0.5f,	Text = "Senior Producer"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Owen Pritchard"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Assistant Producer"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Callum Fry"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 	Scale = 0.5f,	Text = "Executive Producers"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      Scale = 0.6f,	Text = "Ben Ashworth"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      Scale = 0.6f,	Text = "Sam Fenwick"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      Scale = 0.6f,	Text = "Rob Linley"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      Scale = 0.6f,	Text = "Dean Carver"},
			
			//Publisher
			
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "Elrotro Publishing"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 	Scale = 0.5f,	Text = "Global Marketing & PR Manager"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Laura Bright"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "PR & Marketing Assistant"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Zoe Hurst"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Publishing Assistant"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Emma Pike"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Office Manager"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Tracy Dunn"},
			
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "PR provided by"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Coral Signal"},
			
			//3rd Parties
			
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Localisation performed by"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Lingua Works"},
			
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "QA performed by"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      Scale = 0.5f,	Text = "Checkpoint Labs"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Managing Director"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Gary Holt"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Project Managers"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Lee Whitfield"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Oscar Reed"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Test Lead"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Ryan Cole"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Tester"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Luca Bertoni"},
			
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.9f,	Text = "SCEE Format QA"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "FQA Director"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Colin Marr"},
			
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "FQA Planning & Support Manager"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Simon Ward"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Compatibility Manager"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Keith Blake"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Team Leader"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Fraser Innes"},
			new Credits.TextBlock { Col = NewFont.MyColors.FRESH_BLUE, 		Scale = 0.5f,	Text = "Tester"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Kyle Norton"},
			
			//Publisher Special Thanks
			
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "Elrotro Special Thanks"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Chris Yardley"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Imran Qureshi"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Marco Ferri"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Victor Salas"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Fiona Kerr"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Diego Ortega"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Brett Kessler"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Stairwell Sound"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Adrian Lowe"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Scott Gibbs"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Nuno Ramos"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Helen Price"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Glyn Morgan, Huw Jenkins, Steve Dalton"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Mary, Toby, Isla, Finn"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Sandra, Megan, Ivy, Jake, Rosie"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.4f,	Text = "Beth, Nick, Craig, Harry"},
			
			 //Music & FX
			
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "Music & FX"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Seltabex sound design"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "www.seltabex.example"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Wouter Brink"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "www.elrotro.example"},
			 //Legal
			new Credits.TextBlock { Col = NewFont.MyColors.DARK_GREEN, 	Scale = 0.8f,	Text = "Legal"},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "Cosmic Clean-Up © 2012 Elrotro Ltd. Developed by Maple Forge."},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "'Cosmic Clean-Up' is a trademark of Elrotro Ltd."},
			new Credits.TextBlock { Col = NewFont.MyColors.WHITE,      		Scale = 0.6f,	Text = "All rights reserved"}
		};
	}
}
