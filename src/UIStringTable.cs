/*
 * Keeps every UI string for five languages in one jagged array and hands them out by enum ID. The
 * static constructor makes English the active row before any member is used. The UILanguage
 * property swaps the active row when the language changes, and Get indexes that row with the
 * string ID's integer value. The current language is a single static value, so changing it changes
 * the text that every later Get call returns anywhere in the program.
 */
namespace Thrustr
{
	using System;
	
	/// <summary>
	/// Location for all runtime text strings data
	/// </summary>
	public static class UIStringTable
	{
		/// <summary>
		/// The row of textTable in use. Get reads it with no other lookup, so it has to match
		/// currentLanguageId. Only the static constructor and the UILanguage setter assign it, and
		/// both take it straight from textTable.
		/// </summary>
		static string[] currentTable;
		/// <summary>
		/// Compared against the incoming value in the setter so that setting the same language
		/// again does nothing.
		/// </summary>
		static UILanguage currentLanguageId;		
		/// <summary>
		/// The language chosen at startup; the static constructor copies it into currentLanguageId.
		/// </summary>
		static UILanguage defaultLanguageId;
		static string[][] textTable = new string[][] {
			new string[] {//en-US
				"Play",
				"Settings",
				"Resume",
				"Sound",
				"Music",
				"Credits",
				"Quit",
				
				"Rewards",
				"Lightyear",
				"10 hours flight time",
				"Space junk",
				"250 Ships lost",
				"Deep space traveler",
				"1,000 miles traveled",
				"Cosmic Clean-Up",
				"1,000 objects destroyed",
				"Asteroid collector",
				"100 asteroids awarded",
				"Quick Draw",
				"Destroying an object within 3 seconds of launch",
				"Interplanetary",
				"25 planets dissolved",
				"Living on the edge",
				"1 hour beyond the border",
				"The helping hand",
				"1,000 power-ups used",
				"Flamethrower",
				"10 seconds of continuous destruction",
				"Hardly off the ground",
				"Died within 5 seconds",
				"Number cruncher",
				"Score of over 2,500,000",
				"Space king",
				"Three asteroids awarded for all levels",
				"Deep space unlocked",
				"Finished the first 10 levels",
				"Fire and ice unlocked",
				"Finished the first 20 levels",
				"Weird space unlocked",
				"Finished the first 30 levels",
				"End of the galaxy",
				"Won all levels",
				"Flight time",
				"Ships Lost",
				"Miles traveled",
				"Objects destroyed",
				"Rewards unlocked",
				"Missiles destroyed",
				"Planets dissolved",
				"Time beyond the border",
				"Power Ups used",
				"Longest continuous burn",
				"Shortest mission",
				"Highest score",
				"Asteroids unlocked",
				"3 Asteroids awarded",
				
				"Congratulations comrade!",
				"Project 'Cosmic Clean-Up' has come to an end.",
				"The galaxy is cleaned up.",
				"You have served your nation with great pride.",
				
				"Now report back for your next mission.",
				"Take this brand new spaceship as reward.",
				
				"You have unlocked a new ship. Tap on the spaceship during flight to use it.",
				
				"Tap with both thumbs on each side of the screen to launch the ship.",
				"Press and hold here to steer left",
				"Press and hold here to steer right",
				"Pause",		
				"Well done!",
				"It's all over",
			},
			new string[] {//fr-FR
				"Jouer", //Play
				"Paramètres", //Settings
				"", //Resume
				"Son", //Sound
				"Musique", //Music
				"Crédits", //Credits
				"Quitter", //Quit
				
				"Récompenses",
				"Année-lumière",
				"Vol de 10 heures",
				"Débris spatial",
				"250 vaisseaux perdus",
				"Voyageur de l'espace",
				"1\u00A0000 miles voyagées",
				"Cosmic Clean-Up",
				"1\u00A0000 objets détruits",
				"Collectionneur d'astéroïdes",
				"100 astéroïdes décernés",
				"Dégaine rapide",
				"Détruire un objet en 3 secondes après son lancement.",
				"Interplanétaire",
				"25 planètes dissoutes",
				"Vivre à l'extrême",
				"1 heure au-delà de la frontière",
				"Le coup de main",
				"1\u00A0000 power-ups utilisés",
				"Lance-flamme",
				"10 secondes de destruction en continu",
				"À peine décollé",
				"Mort en 5 secondes",
				"Croqueur de chiffres",
				"Score dépassant 2\u00A0500\u00A0000",
				"Roi de l'espace",
				"Trois astéroïdes décernés à chaque niveau",
				"Espace lointain déverrouillé",
				"A terminé les 10 premiers niveaux",
				"Feu et glace déverrouillé",
				"A terminé les 20 premiers niveaux",
				"Étrange espace déverrouillé",
				"A terminé les 30 premiers niveaux",
				"Fin de la galaxie",
				"A gagné tous les niveaux",
				"Temps de vol",
				"Vaisseaux perdus",
				"Miles voyagées",
				"Objets détruits",
				"Récompenses déverrouillées",
				"Missiles détruits",
				"Planètes dissoutes",
				"Temps au-delà de la frontière",
				"Power-ups utilisés",
				"Plus longue destruction par le feu",
				"Mission la plus courte",
				"Meilleur score",
				"Astéroïdes déverrouillés",
				"3 astéroïdes décernés",
				
				"Félicitations camarade\u00A0!",
				"Le projet 'Cosmic Clean-Up' touche à sa fin.",
				"La galaxie a été nettoyée.",
				"Tu as servi ton pays avec une grande fierté.",
				
				"Au rapport pour ta prochaine mission\u00A0!",
				"Reçois ce tout nouveau vaisseau spatial en récompense.",
				
				"Tu as déverrouillé un nouveau vaisseau. Touche le vaisseau spatial en vol pour l'utiliser.",
				
				"Touche l'écran avec les pouces de chaque côté pour lancer le vaisseau.",
				"Appuie et maintiens ton doigt ici pour aller vers la gauche",
				"Appuie et maintiens ton doigt ici pour aller vers la droite",
				"Pause",		
				"Bien joué\u00A0!",
				"c'est fini",
			},
			new string[] {//de-DE
				"Spielen", //Play
				"Einstellungen", //Settings
				"", //Resume
				"Ton", //Sound
				"Musik", //Music
				"Mitwirkende", //Credits
				"Beenden", //Quit
				
				"Belohnungen",
				"Lichtjahr",
				"10 Stunden Flugzeit",
				"Weltraumschrott",
				"250 Schiffe verloren",
				"Tiefenraum-Reisender",
				"1.000 Meilen gereist",
				"Kosmisches Aufräumkommando",
				"1.000 Objekte zerstört",
				"Asteroidensammler",
				"100 Asteroiden erhalten",
				"Wie ein geölter Blitz",
				"Objekt innerhalb von 3 Sekunden nach dem Start zerstört",
				"Interplanetar",
				"25 Planeten aufgelöst",
				"Grenzenlos",
				"1 Stunde jenseits der Grenze",
				"Helfende Hand",
				"1.000 Power-ups benutzt",
				"Flammenwerfer",
				"10 Sekunden kontinuierliche Zerstörung",
				"Startschwierigkeiten",
				"Innerhalb von 5 Sekunden gestorben",
				"Punktemonster",
				"Über 2.500.000 Punkte erzielt",
				"Weltraumkönig",
				"Drei Asteroiden für alle Level erhalten",
				"Tiefenraum freigespielt",
				"Erste 10 Level abgeschlossen",
				"Feuer und Eis freigespielt",
				"Erste 20 Level abgeschlossen",
				"Unerforschter Raum freigespielt",
				"Erste 30 Level abgeschlossen",
				"Ende der Galaxie",
				"Alle Level abgeschlossen",
				"Flugzeit",
				"Verlorene Schiffe",
				"Gereiste Meilen",
				"Zerstörte Objekte",
				"Freigespielte Belohnungen",
				"Zerstörte Raketen",
				"Aufgelöste Planeten",
				"Zeit jenseits der Grenze",
				"Benutzte Power-ups",
				"Längste anhaltende Zündung",
				"Kürzeste Mission",
				"Höchste Punktzahl",
				"Freigespielte Asteroiden",
				"3 Asteroiden erhalten",
				
				"Glückwunsch!",
				"Das Projekt 'Cosmic Clean-Up' ist zu Ende,",
				"die Galaxie ist frei von Weltraumschrott.",
				"Du hast deine Nation mit Stolz erfüllt.",
				
				"Melde dich nun für die nächste Mission zurück.",
				"Als Belohnung erhältst du dieses brandneue Raumschiff.",
				
				"Du hast ein neues Schiff freigespielt. Tippe das Raumschiff während des Fluges an, um es zu benutzen.",
				
				"Tippe an den Seiten mit beiden Daumen auf den Bildschirm, um das Schiff zu starten.",
				"Hier drücken und halten: nach links fliegen",
				"Hier drücken und halten: nach rechts fliegen",
				"Pause",		
				"Gut gemacht!",
				"Es ist alles vorbei.",
			},
			new string[] {//it-IT
				"Gioca", //Play
				"Impostazioni", //Settings
				"", //Resume
				"Suono", //Sound
				"Musica", //Music
				"Riconoscimenti", //Credits
				"Esci", //Quit
				
				"Premi",
				"Anno luce",
				"10 ore di volo",
				"Cimitero spaziale",
				"250 navicelle perdute",
				"Viaggiatore dello spazio",
				"1.000 miglia percorse",
				"Pulizia cosmica",
				"1.000 oggetti distrutti",
				"Collezionista di asteroidi",
				"100 asteroidi conferiti",
				"Grilletto rapido",
				"Distruggi un oggetto entro 3 secondi dal lancio",
				"Interplanetario",
				"25 pianeti eliminati",
				"Vita spericolata",
				"1 ora oltre il confine",
				"In cerca d'aiuto",
				"1.000 potenziamenti usati",
				"Lanciafiamme",
				"10 secondi di distruzione continua",
				"Morte improvvisa",
				"Morto entro 5 secondi",
				"Masticapunti",
				"Più di 2.500.000 di punti segnati",
				"Re dello spazio",
				"Tre asteroidi conferiti per tutti i livelli",
				"Spazio intergalattico sbloccato",
				"Primi 10 livelli completati",
				"Fuoco e ghiaccio sbloccati",
				"Primi 20 livelli completati",
				"Spazio ignoto sbloccato",
				"Primi 30 livelli completati",
				"Fine della galassia",
				"Tutti i livelli superati",
				"Tempo di volo",
				"Navicelle perdute",
				"Miglia percorse",
				"Oggetti distrutti",
				"Premi sbloccati",
				"Missili distrutti",
				"Pianeti eliminati",
				"Tempo oltre il confine",
				"Potenziamenti usati",
				"Fuoco continuato più lungo",
				"Missione più breve",
				"Punteggio più alto",
				"Asteroidi sbloccati",
				"3 asteroidi conferiti",
				
				"Complimenti, compagno!",
				"Hai portato a termine il progetto 'Cosmic Clean-Up'.",
				"La galassia è pulita.",
				"Hai servito la nazione con grande orgoglio.",
				
				"Ora vai a fare rapporto per la tua prossima missione.",
				"Prendi in premio questa navicella nuova di zecca.",
				
				"Hai sbloccato una nuova navicella. Toccala leggermente durante il volo per utilizzarla.",
				
				"Tocca i due lati dello schermo con i pollici per far partire la navicella.",
				"Tieni premuto qui per virare a sinistra",
				"Tieni premuto qui per virare a destra",
				"Pausa",		
				"Ben fatto!",
				"Non c'è più niente da fare",
			},
			new string[] {//es-ES
				"Jugar", //Play
				"Configuración", //Settings
				"", //Resume
				"Sonido", //Sound
				"Música", //Music
				"Créditos", //Credits
				"Salir", //Quit
				
				"Premios",
				"Años luz",
				"10 horas de vuelo",
				"Basura espacial",
				"250 naves perdidas.",
				"Viajero del espacio interplanetario",
				"1000 millas viajadas.",
				"Limpieza cósmica",
				"1000 objetos destruidos.",
				"Coleccionista de asteroides",
				"Has conseguido 100 asteroides.",
				"El más rápido del espacio",
				"Destrucción de un objeto en menos de 3 segundos desde el lanzamiento.",
				"Interplanetario",
				"Has disuelto 25 planetas.",
				"Viviendo al límite",
				"1 hora más allá del límite.",
				"Con algo de ayuda",
				"1000 potenciadores utilizados.",
				"Lanzallamas",
				"10 segundos de destrucción continua.",
				"Alzándose poco",
				"Muerto en 5 segundos.",
				"Destrozanúmeros",
				"Más de 2.5 millón de puntos conseguidos.",
				"El rey del espacio",
				"Tres asteroides en todos los niveles.",
				"Espacio interplanetario desbloqueado.",
				"Los primeros 10 niveles acabados.",
				"Fuego y hielo desbloqueado.",
				"Los primeros 20 niveles acabados.",
				"Espacio extraño desbloqueado.",
				"Los primeros 30 niveles acabados.",
				"Fin de la galaxia",
				"Todos los niveles acabados.",
				"Tiempo de vuelo",
				"Naves perdidas",
				"Millas viajadas",
				"Objetos destruidos",
				"Premios desbloqueados",
				"Misiles destruidos",
				"Planetas disueltos",
				"Tiempo más allá del límite",
				"Potenciadores utilizados",
				"Mayor tiempo de fuego continuado",
				"Misión más corta",
				"Mayor puntuación",
				"Asteroides desbloqueados",
				"3 asteroides conseguidos",
				
				"¡Enhorabuena, camarada!",
				"El proyecto 'Limpieza cósmica' se ha acabado.",
				"La galaxia ya está limpia.",
				"Has servido a la nación con orgullo.",
				
				"Da el parte para ver tu siguiente misión.",
				"Acepta esta nave como recompensa.",
				
				"Has desbloqueado una nave nueva. Tócala durante el vuelo para utilizarla.",
				
				"Toca con ambos pulgares a ambos lados de la pantalla para lanzar la nave.",
				"Pulsa y mantén aquí para girar a la izquierda.",
				"Pulsa y mantén aquí para girar a la derecha.",
				"Pausa",	
				"¡Muy bien!",
				"San Seacabó",	
			},
		};
		
		/// <summary>
		/// Returns the text for an ID in the current language. With English active, an ID whose int
		/// value is 1 returns "Settings"; after switching to German the same ID returns
		/// "Einstellungen".
		/// </summary>
		public static String Get(UIStringID id)
		{
			// There is no bounds check. An ID whose int value is negative or past the end of the
			// current row throws IndexOutOfRangeException, and so does an ID that exists only in a
			// longer row.
			return currentTable[(int)id];
		}
		
		/// <summary>
		/// The property has the same name as its enum type. Assigning it is the only way to switch
		/// the table, and the switch takes effect on the next Get call.
		/// </summary>
		public static UILanguage UILanguage
		{
			get
			{
				return currentLanguageId;
			}
			set 
			{ 
				// Skips the work when the language is unchanged. Because the static constructor
				// has already loaded English, setting English first needs no reload.
				if(currentLanguageId != value)
				{
					currentLanguageId = value;
					// Selects the row by the enum's integer value. The id is stored first, so a
					// value outside 0 to 4 still throws IndexOutOfRangeException here when the row
					// is picked.
					currentTable = textTable[(int)currentLanguageId];
				}
			}
		}
		/// <summary>
		/// C# runs a static constructor once, before the first access to any static member. Get
		/// therefore works without any setup call and returns English until the language is
		/// changed.
		/// </summary>
		static UIStringTable()
		{
			// Here UILanguage.English resolves to the enum member even though the class also has a
			// property named UILanguage, because C# lets a member share a name with its type.
			defaultLanguageId = UILanguage.English;
			currentLanguageId = defaultLanguageId;
			// Loads the row directly rather than going through the setter. The setter would skip
			// the load, since currentLanguageId already equals English.
			currentTable = textTable[(int)currentLanguageId];
		}
	}
}
