/*
 * Builds an in-memory catalogue of thirteen bilingual guide entries, keyed by integer ID, and
 * publishes it through a static dictionary that other code can read without holding a reference to
 * this component. Start fills each entry field by field: English and Spanish title, summary and
 * learning-goal text, a target age range, a website label and link, and, when an app exists, its
 * name, blurb and per-platform store links. Each entry is added under its own ID, 0 through 12, so
 * a lookup by ID returns the matching record. The dictionary is null until Start runs, and each
 * later run replaces it with a freshly built one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour, so Start only runs once the component sits on an active GameObject in a loaded
/// scene. The class keeps no per-instance state; everything it builds goes into the static field
/// below.
/// </summary>
public class KidsGuideContent : MonoBehaviour {

		
	
		
	/// <summary>
	/// Shared by every instance and reachable as KidsGuideContent.kidsGuideDictionary. It stays
	/// null until some instance's Start has run, so readers must run later or check for null. Each
	/// run of Start assigns a new dictionary, and callers that cached the earlier one keep the old
	/// object. The rule is that each key equals the ID field of the value stored under it.
	/// </summary>
	public static Dictionary<int, KidsGuideData> kidsGuideDictionary;
	
	// Use this for initialization
	void Start () {
		
		
		// Creating the dictionary first gives the Add calls below a target. It also discards
		// whatever an earlier run stored, so a second run of Start does not hit duplicate-key
		// errors on IDs 0 to 12.
		kidsGuideDictionary = new Dictionary<int, KidsGuideData>();
		
		
		// One local variable serves every entry. Each block below begins by assigning a new
		// KidsGuideData to it before setting any fields.
		KidsGuideData kidsGuide;
		
		// Every entry block follows the same pattern: create the object, set its ID, assign the
		// same nineteen fields, then Add it under its ID. A new entry should copy this shape with
		// all fields assigned, including the app fields when there is no app.
		kidsGuide = new KidsGuideData();
		// The ID doubles as the dictionary key, because the Add call reads kidsGuide.ID, so
		// changing it here changes where the record is found. IDs run contiguously from 0 to 12,
		// so every key from 0 to Count minus 1 is present after Start.
		kidsGuide.ID = 0;	
		// Text fields come in _EN and _ES pairs, and callers pick one by language. In this entry
		// both titles hold the same text. Entries 1 and 8 show that the Spanish title can differ,
		// so callers should not assume the two match.
		kidsGuide.TITLE_TITLE_EN = "Peg + Cat";
		kidsGuide.TITLE_TITLE_ES = "Peg + Cat";
		// The _BODY fields hold the long display text for each language. Quotes and accented
		// characters are written directly in the source, so the file must be saved in an encoding
		// the compiler reads correctly.
		kidsGuide.TITLE_BODY_EN = "Peg + Cat follows Peg and her sidekick Cat as they embark on adventures and learn foundational math concepts and skills.";
		kidsGuide.TITLE_BODY_ES = "Peg + Cat  sigue a Peg y su compañero Cat mientras emprenden aventuras y aprenden habilidades y conceptos matemáticos fundamentales.";
		// The age range is a single field shared by both languages and stored as display text, not
		// as numbers. This entry separates the bounds with a plain hyphen, while the later entries
		// use an en dash. Code that splits on one specific character will therefore match only
		// some entries.
		kidsGuide.TARGET_AGE = "3 - 5";
		// The learning-goals paragraphs are stored exactly as they will be shown, with no markup
		// or line breaks. Any wrapping or layout is left to whatever code displays them.
		kidsGuide.LEARNING_GOALS_BODY_EN = "Through engaging stories and physical comedy, Peg + Cat inspires preschool children to see math as exciting, accessible, and fun. The show teaches measurement, shapes and patterns, and a wide range of fundamental pre-math skills, as established by the National Association for the Education of Young Children and the National Council for Teachers of Mathematics. It also teaches an inquiry-based approach to problem solving that children can use in their everyday lives.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Por medio de atractivas historias y la comedia física, Peg + Cat inspira a los niños de preescolar a ver las matemáticas como algo emocionante, accesible y divertido. El programa enseña la medición, las formas y patrones y una amplia gama de habilidades previas que son fundamentales para las matemáticas, según lo establecido por la National Association for the Education of Young Children and the National Council for Teachers of Mathematics. También enseña un enfoque de razonamiento basado en la investigación para resolver problemas que los niños podrán utilizar en su vida cotidiana.";
		// WEBSITE_BODY is the label text, written here without a scheme. WEBSITE_URL, set two
		// lines below, holds the link with the http scheme. In this entry the label and link are
		// the same site in both languages.
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/peg";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/peg";
		// Both language links point at the same address in this entry. Entries 5 and 6 show that
		// the Spanish link can point to a different page.
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/peg";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/peg";
		// HAS_APP is the flag that says whether the six APP_ fields below carry content. For
		// entries where it is false (IDs 5, 8, 10 and 11), all six are set to string.Empty rather
		// than left unassigned.
		kidsGuide.HAS_APP = true;
		// The app name is identical in English and Spanish in every entry that has an app. Only
		// the blurb text, APP_BODY, is translated.
		kidsGuide.APP_DESCRIPTION_EN = "Peg+Cat: The Tree Problem";
		kidsGuide.APP_DESCRIPTION_ES = "Peg+Cat: The Tree Problem";
		// Store links are split by platform, not by language: one iOS link and one Android link,
		// shared by both languages. Every iOS link is a full store page over https, while every
		// Android link is a short http link.
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/peg-+-cat-the-tree-problem/id945402023?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/treeprobGP";
		// APP_BODY holds the app blurb for each language. Like the other text fields, it is shown
		// as stored.
		kidsGuide.APP_BODY_EN = "The Tree Problem app offers a series of games designed to encourage children to engage in creative problem solving and practice early math skills.";
		kidsGuide.APP_BODY_ES = "El app del problema del árbol ofrece una serie de juegos diseñados para motivar a los niños a que participen en la solución creativa de problemas y practiquen a temprana edad las matemáticas.";
		// The record goes in under its own ID. Dictionary.Add throws ArgumentException if that key
		// already exists, so each block's ID must be unique within this method.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		// A fresh object is created for each entry, so this entry's field values are set on a
		// different instance from the one just added under ID 0.
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 1;	
		kidsGuide.TITLE_TITLE_EN = "Daniel Tiger's Neighborhood";
		// The Spanish title here is a translation and differs from the English one. Code that
		// displays titles must read the _ES field instead of reusing the _EN text.
		kidsGuide.TITLE_TITLE_ES = "Daniel Tigre";
		kidsGuide.TITLE_BODY_EN = "This series tells stories about the life of a preschool aged Tiger named Daniel using musical strategies grounded in Fred Rogers's landmark social-emotional curriculum.";
		kidsGuide.TITLE_BODY_ES = "En esta serie se cuentan historias de la vida de un tigre en edad preescolar llamado Daniel utilizando estrategias musicales basadas en el currículo de hitos socio-emocionales de Fred Rogers.";
		// From this entry on, the age range uses an en dash between the bounds. That differs from
		// the plain hyphen in entry 0.
		kidsGuide.TARGET_AGE = "2 – 4";
		// The paragraph contains typographic apostrophes and a doubled space. These are part of
		// the stored text and reach the display unchanged.
		kidsGuide.LEARNING_GOALS_BODY_EN = "With Daniel Tiger as a guide, the series offers a fun, safe place for young children to explore their ever-expanding world, and teaches them developmentally appropriate pro-social strategies and skills such as sharing, taking turns, self-control, listening, and developing positive self-esteem.  Each episode has one social-emotional theme, explored in a way that’s relatable and generalizable, but never preachy. Examples of the theme are repeated more than once in different situations, to ensure comprehension.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Con el Daniel Tigre como guía, la serie ofrece un lugar divertido y seguro para que los niños exploren su mundo siempre en expansión y les enseña estrategias pro-sociales apropiadas y habilidades como son el compartir, tomar turnos, el autocontrol, escuchar y desarrollar una autoestima positiva. Cada episodio tiene un tema social y emocional, que es explorado de manera narrable y generalizable, pero nunca moralizante. Los ejemplos del tema se repiten más de una vez en diferentes situaciones, para asegurar la comprensión.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/daniel";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/daniel";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/daniel";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/daniel";
		// The app fields that follow are filled because this flag is true. The entry has the same
		// field layout as entry 0.
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Daniel Tiger's Grr-ific Feelings";
		kidsGuide.APP_DESCRIPTION_ES = "Daniel Tiger's Grr-ific Feelings";
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/daniel-tigers-grr-ific-feelings/id899193797?mt=8";
		// This Android link is a short http address, and as with every entry, one Android link
		// serves both languages.
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/grrific_GP";
		kidsGuide.APP_BODY_EN = "Children can play, sing, and learn about all kinds of feelings with their friend and neighbor Daniel Tiger.";
		kidsGuide.APP_BODY_ES = "Los niños pueden jugar, cantar y aprender acerca de todo tipo de sentimientos con su amigo y vecino, el Daniel Tigre.";
		// After this Add, the dictionary holds keys 0 and 1.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 2;	
		kidsGuide.TITLE_TITLE_EN = "Dinosaur Train";
		kidsGuide.TITLE_TITLE_ES = "Dinosaur Train";
		kidsGuide.TITLE_BODY_EN = "Dinosaur Train embraces and celebrates the fascination that preschoolers have with both dinosaurs and trains, while encouraging basic scientific thinking skills as the audience learns about life science, natural history and paleontology. In each episode, young viewers join Buddy, an adorable preschool age Tyrannosaurus Rex,  and his adoptive Pteranodon family on a whimsical voyage through prehistoric jungles, swamps, volcanoes and oceans, as they unearth basic concepts in life science, natural history and paleontology.";
		kidsGuide.TITLE_BODY_ES = "Dinosaur Train acoge y celebra la fascinación que los niños de preescolar tienen por los dinosaurios y los trenes, a la vez que fomenta habilidades para el razonamiento científico básico mientras que la audiencia aprende sobre las ciencias de la vida, historia natural y paleontología. En cada episodio, los jóvenes televidentes se unen  a Buddy, un adorable Tiranosaurio Rex en edad preescolar, y su familia adoptiva Pteranodon en un maravilloso viaje a través de junglas prehistóricas, pantanos, volcanes y océanos, a medida que van desenterrando los conceptos básicos de las ciencias de la vida, la historia natural y la paleontología.";
		// The age is stored as text "3 – 6", so any age comparison would first have to parse the
		// two numbers out of it.
		kidsGuide.TARGET_AGE = "3 – 6";
		kidsGuide.LEARNING_GOALS_BODY_EN = "Harnessing children’s enthusiasm for and curiosity about dinosaurs, Dinosaur Train sparks young children’s interest in life science and natural history. The show encourages children to compare the characteristics of ancient animals with those that are alive today.  As they explore a variety of interesting animals past and present, children develop the inquiry skills and core knowledge needed to help them think, talk and act like scientists.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Aprovechando el entusiasmo y la curiosidad que los niños tienen por los dinosaurios, Dinosaur Train despertará el interés de los niños por las ciencias de la vida y la historia natural. El programa anima a los niños a comparar las características de los animales antiguos con las de los que hoy están vivos. Conforme exploran diversos e interesantes animales del pasado y del presente, los niños desarrollarán habilidades para la investigación y conocimientos básicos necesarios para ayudarles a pensar, hablar y actuar como científicos.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/dinosaurtrain";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/dinosaurtrain";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/dinosaurtrain";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/dinosaurtrain";
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Dinosaur Train A to Z";
		kidsGuide.APP_DESCRIPTION_ES = "Dinosaur Train A to Z";
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/dinosaur-train-a-to-z/id804766670?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/AtoZ_GP";
		kidsGuide.APP_BODY_EN = "All Aboard! The ultimate dinosaur app for your child helps build reading skills and encourages the exploration of life science through discovery and play!";
		kidsGuide.APP_BODY_ES = "¡Todos a bordo! La máxima app sobre dinosaurios para su hijo le ayudará a desarrollar habilidades para la lectura y le fomentará que explore las ciencias de la vida por medio de los descubrimientos y el juego.";
		// Entry 2 goes in under key 2. The pattern repeats unchanged for the next block.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 3;	
		kidsGuide.TITLE_TITLE_EN = "Super Why";
		kidsGuide.TITLE_TITLE_ES = "Super Why";
		// The single quotes inside this double-quoted C# string need no escaping. Only a double
		// quote or a backslash would.
		kidsGuide.TITLE_BODY_EN = "The show is set in Storybook Village, a magical world hidden behind the bookshelves in a children’s library.  The four main characters, and best friends, are Red, from Little Red Riding Hood; Pig, from The Three Little Pigs, Princess from The Princess and the Pea, and Whyatt, the curious younger brother of Jack from Jack and the Beanstalk.  In every episode, the four friends must solve a problem in Storybook Village.  They do so by transforming themselves into literacy-powered super heroes: Alpha Pig with 'Alphabet Power,' Wonder Red with 'Word Power,' Princess Presto with 'Spelling Power,' Super Why with the 'Power to Read.'  Using their super powers, these Super Readers literally fly inside books to find out how famous fictional characters handled similar situations.";
		kidsGuide.TITLE_BODY_ES = "El espectáculo se ubica en la Villa del Cuento, un mundo mágico oculto detrás de las estanterías de una biblioteca infantil. Los cuatro personajes principales y mejores amigos, son Caperucita Roja, Puerquito, de los tres cochinitos, la Princesa Guisante del cuento la Princesa y el guisante y Whyatt el curioso hermano menor de Jack de Jack y las habichuelas mágicas. En cada episodio, los cuatro amigos deben resolver un problema que ocurre en la Villa del Cuento. Lo hacen al transformarse ellos mismos en poderosos súper héroes: Alfa Pig con el ‘poder alfabético,’ Wonder Red con ‘el poder de las palabras,’ Princesa Presto con ‘el poder para el deletreo’ y Super Why con el ‘súper poder para la lectura’.  Al usar sus poderes, estos súper lectores literalmente vuelan y se introducen en los libros para averiguar cómo los personajes ficticios famosos han manejado situaciones similares.";
		kidsGuide.TARGET_AGE = "3 – 6";
		kidsGuide.LEARNING_GOALS_BODY_EN = "The series is designed to help young children develop the critical skills that they need to learn to read (and love to read!) as recommended by the National Reading Panel (alphabet skills, word families, spelling, comprehension and vocabulary).  While kids are learning and practicing the ABC's of reading, they're also thinking about what they're reading, applying reasoning skills to see the story in a real-life context and experiencing books in a powerful new way.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "La serie está diseñada para ayudar a los niños a desarrollar las habilidades críticas que necesitan para aprender a leer (y para que ¡les encante la lectura!) según lo recomienda el National Reading Panel (habilidades alfabéticas, familias de palabras, ortografía, comprensión y vocabulario). Conforme los niños aprenden y practican el ABC de la lectura, también estarán pensando en lo que están leyendo, aplicando habilidades de razonamiento para ver el cuento en un contexto de la vida real y experimentando libros de una nueva y poderosa manera.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/superwhy";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/superwhy";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/superwhy";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/superwhy";
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Super Why ABC Adventures";
		kidsGuide.APP_DESCRIPTION_ES = "Super Why ABC Adventures";
		// The iOS store link includes a query string. It is kept verbatim, so callers should open
		// it as is rather than rebuild it from parts.
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/super-why-abc-adventures-alphabet/id546688555?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/abcadventureplay";
		kidsGuide.APP_BODY_EN = "Are you ready to go on an around the world, ABC adventure? The ABC World Adventure app contains a comprehensive collection of five interactive literacy games that help build skills to master the alphabet!";
		kidsGuide.APP_BODY_ES = "¿Estás listo para ir en una aventura ABC alrededor del mundo? El app de Aventuras ABC con el alfabeto contiene una colección completa de cinco juegos de alfabetización interactiva que ayudan a desarrollar las habilidades para dominar el alfabeto.";
		// Entry 3 goes in under key 3.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 4;	
		kidsGuide.TITLE_TITLE_EN = "Martha Speaks";
		kidsGuide.TITLE_TITLE_ES = "Martha Speaks";
		kidsGuide.TITLE_BODY_EN = "Martha Speaks follows Martha, a talking dog, as she learns new vocabulary in every episode.";
		kidsGuide.TITLE_BODY_ES = "Martha Speaks sigue a Martha, una perra que habla, a medida que ella aprende vocabulario nuevo en cada episodio.";
		kidsGuide.TARGET_AGE = "4 – 7";
		kidsGuide.LEARNING_GOALS_BODY_EN = "Martha and her friends teach vocabulary in two ways: by using the words in context, and by telling kids what the words mean. On the Martha Speaks Web site, kids learn by doing. When they hear words, they have to understand them and use them to play the games well. Of course, Martha will make sure they're having fun at the same time!";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Martha y sus amigos enseñan el vocabulario de dos maneras: mediante el uso de las palabras en contexto y diciéndole a los niños lo que significan las palabras. En el sitio Web de Martha Speaks, los niños aprenden haciendo. Cuando oyen palabras, tienen que entenderlas y usarlas para jugar a los juegos bien. Por supuesto, ¡Martha se asegurará de que se están divirtiendo al mismo tiempo!";
		// This label and the links below keep the capitalised path segment in both languages, so
		// label and link match here.
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/Martha";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/Martha";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/Martha";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/Martha";
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Martha Speaks Word Spinner";
		kidsGuide.APP_DESCRIPTION_ES = "Martha Speaks Word Spinner";
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/martha-speaks-word-spinner/id556592139?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/WordSpin_GP";
		kidsGuide.APP_BODY_EN = "Gather the family for the ultimate party game – with a distinctly Martha twist! Up to four players can join in the fun, with six interactive mini-games that both kids and parents can enjoy together.";
		kidsGuide.APP_BODY_ES = "Reúna a la familia para la mejor fiesta de juegos – ¡con un toque distintivo de Martha! Hasta cuatro jugadores pueden unirse a la diversión, haciendo seis juegos interactivos que los padres e hijos podrán disfrutar juntos.";
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		// Entry 5 is the first with no app. Its website fields also differ between languages.
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 5;	
		kidsGuide.TITLE_TITLE_EN = "Curious George";
		kidsGuide.TITLE_TITLE_ES = "Curious George";
		kidsGuide.TITLE_BODY_EN = "Explore science, engineering, and math with George, the world's most curious monkey.";
		kidsGuide.TITLE_BODY_ES = "Explora las ciencias, ingeniería y matemáticas con Jorge, el mono más curioso del mundo.";
		kidsGuide.TARGET_AGE = "3 – 5";
		kidsGuide.LEARNING_GOALS_BODY_EN = "The CURIOUS GEORGE series takes full advantage of this natural curiosity, using George to motivate children to expand their own investigations of the world.  George's memorable adventures — from dismantling clocks to rounding up errant bunnies — offer the perfect vehicles for introducing preschoolers to key concepts in science, engineering, and math.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "La serie de CURIOUS GEORGE aprovecha esa curiosidad natural, utilizando a Jorge para motivar a los niños a ampliar sus propias investigaciones del mundo. Las aventuras inolvidables de Jorge — desde desmontar relojes hasta arrear a conejitos errantes — ofrecen el vehículo perfecto para presentarles a los niños de preescolar algunos conceptos clave de las ciencias, la ingeniería y las matemáticas.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/curiousgeorge";
		// Unlike the English label, this Spanish label holds the full Spanish page address,
		// including scheme and path. Showing the _ES label therefore shows a longer string than
		// the _EN one.
		kidsGuide.WEBSITE_BODY_ES = "http://pbskids.org/curiousgeorge/busyday/span_index.html";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/curiousgeorge";
		// The Spanish link points to a specific page under the site instead of its root, matching
		// the Spanish label above.
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/curiousgeorge/busyday/span_index.html";
		// With HAS_APP false, the six APP_ fields below are empty strings, not null. String
		// operations on them will not throw, but callers should check HAS_APP before showing an
		// app section.
		kidsGuide.HAS_APP = false;
		kidsGuide.APP_DESCRIPTION_EN = string.Empty;
		kidsGuide.APP_DESCRIPTION_ES = string.Empty;
		kidsGuide.APP_URL_IOS = string.Empty;
		kidsGuide.APP_URL_ANDROID = string.Empty;
		kidsGuide.APP_BODY_EN = string.Empty;
		kidsGuide.APP_BODY_ES = string.Empty;
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 6;	
		kidsGuide.TITLE_TITLE_EN = "Sid the Science Kid";
		kidsGuide.TITLE_TITLE_ES = "Sid the Science Kid";
		kidsGuide.TITLE_BODY_EN = "Sid the Science Kid uses comedy and music to promote exploration, discovery and science readiness among preschoolers.";
		kidsGuide.TITLE_BODY_ES = "Sid the Science Kid utiliza la comedia y la música para promover entre los niños en edad preescolar la exploración, el descubrimiento y la preparación para las ciencias.";
		kidsGuide.TARGET_AGE = "3 – 5";
		kidsGuide.LEARNING_GOALS_BODY_EN = "To support science learning, Sid takes advantage of kids’ instinctive quest to figure out the world as well as their growing sense of humor. The desire to understand underlies all scientific exploration, and preschoolers’ questions often involve the same big ideas that scientists investigate. Kids who ask, “Why are the leaves falling off the trees? Why are my shoes too small? Where’d my snowman go?” – are wondering about transformation and change. “What’s hair for? Why are my teeth different shapes? How do birds fly, and why can’t I?” are questions about form and function. Research tells us that young children already know something about these big ideas. Sid is ready to help them learn more.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "A fin de apoyar el aprendizaje de las ciencias, Sid toma ventaja del instinto de  búsqueda de los niños para descubrir el mundo, así como de su creciente sentido del humor. El deseo de entender subyace en toda exploración científica, y las preguntas de los niños de preescolar suelen implicar las mismas grandes ideas que investigan los científicos. Los niños que preguntan, “¿por qué las hojas caen de los árboles? ¿Por qué mis zapatos son demasiado pequeños? ¿Adónde se fue mi muñeco de nieve?”– se preguntan acerca de la transformación y el cambio. “¿Qué es el cabello? ¿Por qué mis dientes tienen formas diferentes? ¿Cómo vuelan los pájaros, y por qué yo no?” son preguntas sobre la forma y la función. La investigación nos dice que los niños pequeños ya saben algo sobre estas grandes ideas. Sid está listo para ayudarlos a aprender más.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/sid";
		// As in entry 5, the Spanish label is the full address of a Spanish page, while the
		// English label is a bare site path.
		kidsGuide.WEBSITE_BODY_ES = "http://pbskids.org/sid/span_fablab_mainmenu.html";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/sid";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/sid/span_fablab_mainmenu.html";
		// This entry has an app, so its APP_ fields are filled even though its website fields
		// differ by language like entry 5.
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Sid's Science Fair for Tablet";
		kidsGuide.APP_DESCRIPTION_ES = "Sid's Science Fair for Tablet";
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/sids-science-fair/id462788044?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/sidsciencefairplay";
		kidsGuide.APP_BODY_EN = "Sid’s Science Fair engages players (ages 3 to 6) in experiential learning with core science and math concepts from classification and identifying patterns to charting and sequencing.";
		kidsGuide.APP_BODY_ES = "La Feria de Ciencias de Sid motiva que los jugadores (edades de 3 a 6) participen en el aprendizaje experiencial con conceptos básicos de las ciencias y matemáticas que van desde la clasificación e identificación de patrones hasta los gráficos y las secuencias.";
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 7;	
		kidsGuide.TITLE_TITLE_EN = "Sesame Street";
		kidsGuide.TITLE_TITLE_ES = "Sesame Street";
		kidsGuide.TITLE_BODY_EN = "Sesame Street provides viewers with strong role models, and teaches children to use their imaginations and build social skills.";
		kidsGuide.TITLE_BODY_ES = "Sesame Street les ofrece a los televidentes sólidos ejemplos y les enseña a los niños a usar su imaginación y a desarrollar las habilidades sociales.";
		kidsGuide.TARGET_AGE = "3 – 5";
		// The learning-goals text includes a year as part of its wording. It is plain text, not a
		// field the code reads.
		kidsGuide.LEARNING_GOALS_BODY_EN = "Since its debut in 1969, Sesame Street has been grounded on a comprehensive whole-child curriculum that supports preschoolers’ cognitive, social, emotional, and physical development. The curriculum is created by in-house child psychologists, educators, and educational advisors, incorporating the latest research in child development and innovative approaches in early childhood education.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Desde su debut en 1969, Sesame Street se ha basado en un amplio currículo del niño completo que apoya el desarrollo cognitivo, social, emocional y físico de los niños de preescolar. El currículo es creado por psicólogos infantiles, educadores y asesores educativos de la casa, incorporando las últimas investigaciones sobre el desarrollo infantil y enfoques innovadores en la educación preescolar.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/sesame";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/sesame";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/sesame";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/sesame";
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Cookie Monster's Challenge";
		kidsGuide.APP_DESCRIPTION_ES = "Cookie Monster's Challenge";
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/cookie-monsters-challenge/id890530382?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/cmc_google";
		kidsGuide.APP_BODY_EN = "Cookie Monster’s Challenge offers a series of brain-building games designed to challenge and engage children (ages 3-5) to practice skills that are essential for school readiness.";
		kidsGuide.APP_BODY_ES = "El desafío del Cookie Monster le ofrece una serie de juegos que desarrollan el cerebro y que han sido diseñados para desafiar y ocupar a los niños (edades 3-5) en la práctica de habilidades esenciales para prepararlos para la escuela.";
		// Entry 7 goes in under key 7, leaving keys 0 to 7 filled.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 8;	
		kidsGuide.TITLE_TITLE_EN = "Thomas & Friends";
		// The second entry with a translated Spanish title. Entry 1 is the other.
		kidsGuide.TITLE_TITLE_ES = "Thomas y sus amigos";
		kidsGuide.TITLE_BODY_EN = "Thomas’ world is a place with a strong community spirit, typified by a universal willingness to embrace good manners and hard work, and a desire to be “really useful.”";
		kidsGuide.TITLE_BODY_ES = "El mundo de Thomas es un lugar con un fuerte espíritu de comunidad, caracterizado por una voluntad universal de adoptar buenos modales y trabajo duro, más un deseo de ser “muy útil”.";
		// The range "2 – 5" uses the en dash separator, like every entry after entry 0.
		kidsGuide.TARGET_AGE = "2 – 5";
		kidsGuide.LEARNING_GOALS_BODY_EN = "Thomas & Friends supports children ages 2 to 5 as they develop important social-emotional skills and the capacity to act constructively in their environment.  By modeling characters engaging in positive social interactions and resolving meaningful dilemmas, Thomas & Friends helps to build an early foundation for preschoolers’ success.  Born from a decades-long literary tradition, Thomas & Friends continues to offer positive lessons and storytelling with a purpose.  The series supports viewers as they become increasingly independent, navigating the world around them with greater control and confidence.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Thomas y sus amigos apoya a los niños de 2 a 5 años de edad conforme van desarrollando importantes habilidades socio-emocionales y la capacidad de actuar constructivamente en su entorno. Con la presentación de personajes que participan en interacciones sociales positivas y resuelven dilemas significativos, Thomas y sus amigos ayudan a formar una temprana base para el éxito de los niños de preescolar. Nacido de una tradición literaria de décadas, Thomas y sus amigos continúa brindando lecciones positivas y la narración de cuentos con un propósito. La serie apoya a los televidentes a medida que se hacen cada vez más independientes, navegando por el mundo que les rodea con mayor control y confianza.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/thomasandfriends";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/thomasandfriends";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/thomasandfriends";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/thomasandfriends";
		// No app for this entry, so the app fields below are set to string.Empty, as in entry 5.
		kidsGuide.HAS_APP = false;
		kidsGuide.APP_DESCRIPTION_EN = string.Empty;
		kidsGuide.APP_DESCRIPTION_ES = string.Empty;
		kidsGuide.APP_URL_IOS = string.Empty;
		kidsGuide.APP_URL_ANDROID = string.Empty;
		kidsGuide.APP_BODY_EN = string.Empty;
		kidsGuide.APP_BODY_ES = string.Empty;
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 9;	
		kidsGuide.TITLE_TITLE_EN = "Arthur";
		kidsGuide.TITLE_TITLE_ES = "Arthur";
		kidsGuide.TITLE_BODY_EN = "ARTHUR chronicles the adventures of an eight-year-old aardvark, and explores issues that foster an interest in reading and writing, and to encourage positive social skills.";
		kidsGuide.TITLE_BODY_ES = "Arthur narra las aventuras de un oso hormiguero de ocho años de edad y explora temas que fomentan el interés por la lectura y la escritura y fomenta habilidades sociales positivas.";
		kidsGuide.TARGET_AGE = "4 – 8";
		kidsGuide.LEARNING_GOALS_BODY_EN = "ARTHUR’s goals are to help foster an interest in reading and writing, to encourage positive social skills, and to model age-appropriate problem-solving strategies.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Los objetivos de Arthur son ayudar a promover el interés por la lectura y la escritura, a fin de fomentar habilidades sociales positivas y mostrar ejemplos de estrategias de resolución de problemas apropiados para la edad.";
		// The display label capitalises the path segment, while the links below use lowercase.
		// Label and link therefore differ in case, but both refer to the same path.
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/Arthur";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/Arthur";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/arthur";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/arthur";
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Arthur's Big App";
		kidsGuide.APP_DESCRIPTION_ES = "Arthur's Big App";
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/arthurs-big-app/id895098028?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/AbA_google";
		// This blurb opens and ends with inverted and normal exclamation marks in the Spanish
		// version. Both are stored as written.
		kidsGuide.APP_BODY_EN = "Join Arthur, Buster, Francine, and Muffy in a series of mini-games set all around Elwood City!";
		kidsGuide.APP_BODY_ES = "¡Únete a Arthur, Buster, Francine y Muffy en una serie de mini juegos que tienen lugar alrededor de la Ciudad de Elwood!";
		// Entry 9 goes in under key 9.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 10;	
		kidsGuide.TITLE_TITLE_EN = "The Cat in the Hat";
		kidsGuide.TITLE_TITLE_ES = "The Cat in the Hat";
		kidsGuide.TITLE_BODY_EN = "The Cat in the Hat and his friends Sally and Nick go on science adventures such as shrinking to bee-size to discover how honey is made and flying with birds to learn about how and why they migrate.";
		kidsGuide.TITLE_BODY_ES = "The Cat in the Hat y sus amigos Sally y Nick emprenden aventuras con las ciencias como encogerse al tamaño de una abeja para descubrir cómo se hace la miel y volar con aves para aprender sobre cómo y por qué migran.";
		kidsGuide.TARGET_AGE = "3 – 5";
		kidsGuide.LEARNING_GOALS_BODY_EN = "The Cat in the Hat Knows a Lot About That is designed to spark a love of learning and an interest in science in preschool-aged children.  Each episode revolves around a specific scientific concept such as bird migration or animal camouflage.   Guided by the Cat, Nick and Sally figure things out by engaging in science inquiry and they generate and discuss ideas about how the world works.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "The Cat in the Hat Knows a Lot About That! ha sido diseñado para despertar en los niños en edad preescolar el gusto por el aprendizaje y el interés por las ciencias. Cada episodio gira en torno a un concepto científico específico como la migración de las aves o el camuflaje de los animales. Guiados por el Gato, Sally y Nick averiguan cosas participando en la investigación científica y generan y discuten sobre ideas acerca de cómo funciona el mundo.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/catinthehat";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/catinthehat";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/catinthehat";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/catinthehat";
		// No app for this entry. The empty APP_ fields follow the same layout as entries 5 and 8.
		kidsGuide.HAS_APP = false;
		kidsGuide.APP_DESCRIPTION_EN = string.Empty;
		kidsGuide.APP_DESCRIPTION_ES = string.Empty;
		kidsGuide.APP_URL_IOS = string.Empty;
		kidsGuide.APP_URL_ANDROID = string.Empty;
		kidsGuide.APP_BODY_EN = string.Empty;
		kidsGuide.APP_BODY_ES = string.Empty;
		// Entry 10 goes in under key 10.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 11;	
		kidsGuide.TITLE_TITLE_EN = "Clifford";
		kidsGuide.TITLE_TITLE_ES = "Clifford";
		kidsGuide.TITLE_BODY_EN = "Follow Clifford and his pals (both canine and human) as they play, discover and interact with each other and the inhabitants of Birdwell Island, learning that good friends are what life is all about.";
		kidsGuide.TITLE_BODY_ES = "Siga a Clifford y sus amigos (caninos y humanos) mientras juegan, descubren e interactúan entre sí y con los habitantes de la Isla Birdwell, aprendiendo que los buenos amigos son de lo que se trata la vida.";
		kidsGuide.TARGET_AGE = "3 – 7";
		kidsGuide.LEARNING_GOALS_BODY_EN = "Designed for children ages 3-7, the animated television series is based on the books of the same name and uses classic storytelling to present universal social, emotional, and moral messages to young children.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Diseñada para niños entre 3-7 años de edad, la serie animada de televisión se basa en los libros del mismo nombre y utiliza la clásica narración de cuentos para presentarle a los pequeños mensajes universales, sociales, emocionales y de moral.";
		// As in entry 9, the label is capitalised while the link below is lowercase.
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/Clifford";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/Clifford";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/clifford";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/clifford";
		// The last entry without an app. Entries 5, 8, 10 and 11 are the four with HAS_APP false,
		// and the other nine are true.
		kidsGuide.HAS_APP = false;
		kidsGuide.APP_DESCRIPTION_EN = string.Empty;
		kidsGuide.APP_DESCRIPTION_ES = string.Empty;
		kidsGuide.APP_URL_IOS = string.Empty;
		kidsGuide.APP_URL_ANDROID = string.Empty;
		kidsGuide.APP_BODY_EN = string.Empty;
		kidsGuide.APP_BODY_ES = string.Empty;
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
		
		// Final entry. A new entry would take ID 13 to keep the keys contiguous, and would follow
		// the same block shape.
		kidsGuide = new KidsGuideData();
		kidsGuide.ID = 12;	
		kidsGuide.TITLE_TITLE_EN = "Caillou";
		kidsGuide.TITLE_TITLE_ES = "Caillou";
		kidsGuide.TITLE_BODY_EN = "Everything is so much more fun when you make believe! Thanks to his boundless imagination, Caillou has a different take on the world and everything around him becomes an opportunity to play.";
		kidsGuide.TITLE_BODY_ES = "¡Todo es mucho más divertido cuando usas la fantasía! Gracias a su desbordante imaginación, Caillou tiene una opinión diferente del mundo y todo a su alrededor se convierte en una oportunidad para jugar.";
		kidsGuide.TARGET_AGE = "3 – 5";
		kidsGuide.LEARNING_GOALS_BODY_EN = "Observing Caillou and following his example, children (and their parents) learn that using their imagination is an important, useful and valuable thing to do. Young viewers feel encouraged to imitate our little hero as they watch him go through various stages of development.";
		kidsGuide.LEARNING_GOALS_BODY_ES = "Al observar a Caillou y seguir su ejemplo, los niños (y sus padres) aprenden que el hecho de usar la imaginación es algo importante, útil y valioso que hacer. Los pequeños televidentes se sienten motivados a imitar a nuestro pequeño héroe a medida que lo ven pasar las diversas etapas de desarrollo.";
		kidsGuide.WEBSITE_BODY_EN = "pbskids.org/caillou";
		kidsGuide.WEBSITE_BODY_ES = "pbskids.org/caillou";
		kidsGuide.WEBSITE_URL_EN = "http://pbskids.org/caillou";
		kidsGuide.WEBSITE_URL_ES = "http://pbskids.org/caillou";
		kidsGuide.HAS_APP = true;
		kidsGuide.APP_DESCRIPTION_EN = "Caillou Let's Pretend";
		kidsGuide.APP_DESCRIPTION_ES = "Caillou Let's Pretend";
		// One iOS link, shared by both languages, as in the other entries with an app.
		kidsGuide.APP_URL_IOS = "https://itunes.apple.com/us/app/caillou-lets-pretend/id760972442?mt=8";
		kidsGuide.APP_URL_ANDROID = "http://to.pbs.org/caillou_GP";
		kidsGuide.APP_BODY_EN = "Explore with dinosaurs, discover the ocean, and help out in the kitchen with Caillou!";
		kidsGuide.APP_BODY_ES = "¡Explora junto con los dinosaurios, descubre el océano y ayuda en la cocina con Caillou!";
		// After this Add, the dictionary holds thirteen entries, keyed 0 to 12, and Start returns
		// with the static field fully populated.
		kidsGuideDictionary.Add(kidsGuide.ID,kidsGuide);
		
	}
	
	
}
