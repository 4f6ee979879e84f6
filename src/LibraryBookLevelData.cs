/*
 * Builds the shared catalogue of library books when this component starts. Each entry is a
 * LibraryBookData keyed by ID_NAME that names the object sprite, the title text sprite and the
 * cover colour; LibraryBook.initBook later turns these into sprites, offsets and a tint. Other
 * code reads the catalogue through the static field, so it is null until Start has run.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
public class LibraryBookLevelData : MonoBehaviour {
	/// <summary>
	/// Static, so every script sees one catalogue; each Start replaces it with a freshly filled
	/// dictionary, and it stays null before the first Start.
	/// </summary>
	public static Dictionary<string, LibraryBookData> libraryBookDictionary = null;
	// Use this for initialization
	void Start () {
		// A new dictionary on each Start keeps a second run from hitting duplicate keys, since
		// Dictionary.Add throws ArgumentException on a repeated key.
		libraryBookDictionary = new Dictionary<string, LibraryBookData>();
		// The variable is reused, but each entry gets a new LibraryBookData, so stored records
		// never share an instance.
		LibraryBookData tmpBook;
		tmpBook = new LibraryBookData();
		// ID_NAME is the lookup key. OBJECT_NAME and TEXT_NAME must match the case labels in
		// LibraryBook.initBook to get placed, and BOOK_COLOR must be a name getColor knows, or the
		// cover falls back to currentColor.
		tmpBook.ID_NAME = "drums";
		tmpBook.OBJECT_NAME = "library_object_drums";
		tmpBook.TEXT_NAME = "library_text_dels_drums";
		tmpBook.BOOK_COLOR = "blue";
		// Add is used rather than the indexer, so a repeated ID_NAME throws instead of silently
		// overwriting an earlier book.
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "owls";
		tmpBook.OBJECT_NAME = "library_object_owl";
		tmpBook.TEXT_NAME = "library_text_owls";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "piano";
		tmpBook.OBJECT_NAME = "library_object_piano";
		tmpBook.TEXT_NAME = "library_text_pink_piano";
		tmpBook.BOOK_COLOR = "blue";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "duck";
		tmpBook.OBJECT_NAME = "library_object_duck";
		tmpBook.TEXT_NAME = "library_text_duck_quacks_up";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "abc";
		tmpBook.OBJECT_NAME = "library_object_abc";
		// An empty title makes LibraryBook hide the text sprite for this book, and for the dog and
		// banana books that follow.
		tmpBook.TEXT_NAME = string.Empty;
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "dog";
		tmpBook.OBJECT_NAME = "library_object_dog";
		tmpBook.TEXT_NAME = string.Empty;
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "banana";
		tmpBook.OBJECT_NAME = "library_object_banana";
		tmpBook.TEXT_NAME = string.Empty;
		tmpBook.BOOK_COLOR = "blue";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "sharks";
		tmpBook.OBJECT_NAME = "library_object_shark";
		tmpBook.TEXT_NAME = "library_text_sharks";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "octopus";
		tmpBook.OBJECT_NAME = "library_object_octopus";
		tmpBook.TEXT_NAME = "library_text_octopus";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "baseball";
		tmpBook.OBJECT_NAME = "library_object_baseball";
		tmpBook.TEXT_NAME = "library_text_baseball";
		tmpBook.BOOK_COLOR = "orange";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "frog";
		tmpBook.OBJECT_NAME = "library_object_frog";
		tmpBook.TEXT_NAME = "library_text_forgetful_frog";
		// The colour names used in this table are blue, red, green, teal, orange and random, and
		// getColor has a case for each one.
		tmpBook.BOOK_COLOR = "teal";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "soccer";
		tmpBook.OBJECT_NAME = "library_object_soccerball";
		tmpBook.TEXT_NAME = "library_text_soccer";
		tmpBook.BOOK_COLOR = "orange";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "cake";
		tmpBook.OBJECT_NAME = "library_object_cake";
		tmpBook.TEXT_NAME = "library_text_make_cake";
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "cook";
		// Keys and sprite names need not share a word: 'cook' uses the chef hat object and the
		// kids cook title.
		tmpBook.OBJECT_NAME = "library_object_chef_hat";
		tmpBook.TEXT_NAME = "library_text_kids_cook";
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "binoculars";
		tmpBook.OBJECT_NAME = "library_object_binoculars";
		tmpBook.TEXT_NAME = "library_text_binoculars";
		tmpBook.BOOK_COLOR = "blue";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "monkeys";
		tmpBook.OBJECT_NAME = "library_object_monkey";
		tmpBook.TEXT_NAME = "library_text_more_monkeys";
		tmpBook.BOOK_COLOR = "blue";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "fruit";
		tmpBook.OBJECT_NAME = "library_object_fruit";
		tmpBook.TEXT_NAME = "library_text_fruit";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "wild_cats";
		tmpBook.OBJECT_NAME = "library_object_wild_cats";
		tmpBook.TEXT_NAME = "library_text_wild_cats";
		tmpBook.BOOK_COLOR = "blue";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "salad";
		tmpBook.OBJECT_NAME = "library_object_salad";
		tmpBook.TEXT_NAME = "library_text_good_to_eat";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "vegetables";
		tmpBook.OBJECT_NAME = "library_object_veggies";
		tmpBook.TEXT_NAME = "library_text_vegetables";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "butterflies";
		tmpBook.OBJECT_NAME = "library_object_butterfly";
		tmpBook.TEXT_NAME = "library_text_butterflies";
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "airplane";
		tmpBook.OBJECT_NAME = "library_object_airplane";
		tmpBook.TEXT_NAME = "library_text_petes_plane";
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "ice_cream";
		tmpBook.OBJECT_NAME = "library_object_ice_cream_cone";
		tmpBook.TEXT_NAME = "library_text_ice_cream_dream";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "window";
		tmpBook.OBJECT_NAME = "library_object_window";
		tmpBook.TEXT_NAME = "library_text_snow_day";
		tmpBook.BOOK_COLOR = "red";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "shoes";
		tmpBook.OBJECT_NAME = "library_object_sneakers";
		tmpBook.TEXT_NAME = "library_text_shoes";
		tmpBook.BOOK_COLOR = "orange";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "hats";
		tmpBook.OBJECT_NAME = "library_object_baseball_hat";
		tmpBook.TEXT_NAME = "library_text_hats_on";
		tmpBook.BOOK_COLOR = "orange";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "up_close";
		tmpBook.OBJECT_NAME = "library_object_magnifying_glass";
		tmpBook.TEXT_NAME = "library_text_explore_up_close";
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "stars";
		tmpBook.OBJECT_NAME = "library_object_telescope";
		tmpBook.TEXT_NAME = "library_text_explore_stars";
		tmpBook.BOOK_COLOR = "green";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "flower";
		tmpBook.OBJECT_NAME = "library_object_flowers";
		tmpBook.TEXT_NAME = "library_text_flower_power";
		// 'random' makes getColor draw one of five colours on every initBook, so this cover can
		// differ between showings; the garden and rain entries below work the same way.
		tmpBook.BOOK_COLOR = "random";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "garden";
		tmpBook.OBJECT_NAME = "library_object_shovel";
		tmpBook.TEXT_NAME = "library_text_dig_a_garden";
		tmpBook.BOOK_COLOR = "random";
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
		tmpBook = new LibraryBookData();
		tmpBook.ID_NAME = "rain";
		tmpBook.OBJECT_NAME = "library_object_umbrella";
		tmpBook.TEXT_NAME = "library_text_rainy_day";
		tmpBook.BOOK_COLOR = "random";
		// Last entry. Every non-empty TEXT_NAME and every OBJECT_NAME in this table has a matching
		// offset case in LibraryBook, so a new entry needs new cases there, or its sprites sit at
		// the default positions.
		libraryBookDictionary.Add(tmpBook.ID_NAME, tmpBook);
		
	}
}
