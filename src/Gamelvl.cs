/*
 * Picks the tutorial dialogue for the current level and passes it to the scene's DialogueManager.
 * On Start it reads the level number saved under the lvlnumber preference, and Lvlselector
 * replaces Lvltext with the lines for that number. TextTutorial then hands the array to
 * StartDialogue, which shows one string per page. The same preference drives Background, so the
 * cases that open a new site (7, 10, 18, 23, 33 and 40) coincide with the levels where Background
 * changes its sprite. Numbers with no case of their own, including 0, share the default text.
 */
using UnityEngine;
using TMPro;
public class Gamelvl : MonoBehaviour
{
    /// <summary>
    /// Each element becomes one dialogue page. Any value set in the Inspector is replaced in Start,
    /// because every branch of Lvlselector, default included, assigns a new array before
    /// TextTutorial reads it.
    /// </summary>
    public string[] Lvltext;
     /// <summary>
     /// Level number as read from preferences; used only as the argument to Lvlselector.
     /// </summary>
     private int lvlcase;
    private int x;
    private int xm;
    private int y;
    private int ym;

    /// <summary>
    /// The order matters: Lvlselector must run before TextTutorial, or the dialogue would show
    /// whatever array Lvltext held before the switch.
    /// </summary>
    void Start()// acá se le da a todo
    {
        // Returns 0 when the key has never been saved, for example when this scene is opened on
        // its own; 0 has no case and gets the default line.
        lvlcase = PlayerPrefs.GetInt("lvlnumber", 0);         
             Lvlselector(lvlcase);  
        TextTutorial();                
    }

    void Update(){
        
    }
    /// <summary>
    /// Needs an active DialogueManager in the scene, since FindObjectOfType returns null when there
    /// is none. It also relies on that manager's Start having already created its queue. Calling it
    /// again replays the current text from its first page, because StartDialogue clears the queue
    /// before filling it.
    /// </summary>
    public void TextTutorial() {        
        FindObjectOfType<DialogueManager>().StartDialogue(Lvltext); 
    }    
    /// <summary>
    /// Only fills Lvltext and displays nothing. The array length sets how many DisplayNextSentence
    /// calls pass before DialogueManager hides the canvas and enables the grid.
    /// </summary>
    void Lvlselector(int lvl){
        // Cases cover 1 to 41, 43 to 45, 47 and 51. The values 0, 42, 46, 48 to 50, negatives and
        // anything above 51 reach default.
        switch (lvl)
        {
            // First level: ten pages introduce the X axis, dragging with the left button,
            // double-clicking to dig and scrolling to zoom.
            case 1:    
                Lvltext = new string[] { 
                "Bienvenido explorador! hemos recibido informacion de que en esta zona se encuentran artefactos antiguos.",
                "No nos vendria mal una ayuda de nuestro nuevo explorador para escarvar mas rapido la zona",                
                "Toma te dejare un mapa en la parte superior derecha para que sepas donde escarvar.",
                "Supongo que ya sabras como funcionan las coordenadas cartesianas ¿no?.",
                "Bueno de todas formas partamos por lo basico. La [ X ] representa la ubicacion horizontal en el mapa.",
                "De momento usaremos solo esa coordenada para que puedas encontrar donde cavar.",
                "Te dejare marcado donde tienes que cavar, solamente deslizate por el terreno con click izquierdo",
                "Cuando encuentres el bloque para escarvar solo dale doble click",
                "Tambien puedes hacer mas grande el mapa con el scroll si lo necesitas",
                "Recuerda que solo tienes 5 palas para encontrar el 5 intentos cavar.",
                };
                // C# requires each switch section to end in break (or another exit), so one
                // level's text never runs into the next.
                break; 
            // Three pages; this level still uses the X axis only, over a wider area.
            case 2:
                Lvltext = new string [] {
                    "Veo que empiezas a entender como funciona esto, asi que viene siendo hora que recorras mas terreno.",
                    "Te dejo las coordendas en el mapa, espero encuentres rapido la ubicacion.",
                    "Recuerda que solo tienes 5 palas para encontrar el 5 palas cavar.",
                };
                break;
            // Introduces the Y axis as the vertical counterpart of X, in three pages.
            case 3:
                Lvltext = new string [] {
                    "Increible! no esperaba menos del nuevo arquelogo, ahora empezaremos con una nueva difilcutad, y es el Eje [Y]",
                    "Al igual que el eje [X] que ya has estado viendo en horizontal, este se maneja en vertical, esto es de abajo a arriba",
                    "Hagamos una prueba, te dejo este mapa para que  practiques el eje Y",
                };
                break;

            // A single page. StartDialogue shows it at once, and the next DisplayNextSentence call
            // finds the queue empty and ends the dialogue.
            case 4:
                Lvltext = new string [] {
                    "Nos llego la informacion de otro artefacto cerca de aqui en el [eje Y].Te dejo la coordenada en el mapa "
                };
                break;
            // Combines both axes and describes a 10 by 10 area in three pages.
            case 5:
                Lvltext = new string [] {
                    "Ahora que has comprendido la informacion basica de como moverte en el [Eje X] y el [Eje Y].",
                    "Puedo empezar dejarte excavaciones con areas mas grandes,empezaremos abarcando un area 100 metros cuadrados",
                    "o lo que es igual a un area de 10 metros en el [Eje X] x 10 metros en el [Eje Y]"
                };
                break;

            // Introduces addition as the way to work out the digging square. The last page carries
            // TextMeshPro rich-text tags: <u> underlines the word, and <link="..."> marks it as a
            // link region whose ID is the quoted value. The inner quotes are escaped so they stay
            // inside the C# string.
            case 6:
                Lvltext = new string [] {
                    "Aveces no podemos tener la coordenadas claras, por lo cual nos toca hacer calculos en base a datos del terreno",
                    "Mira un ejemplo sencillo, aveces debemos resolver operaciones matematicas para saber donde tenemos que cavar",
                    "por ejemplo [5 + 7 = x] , en este ejemplo tenemo la suma de 2 operadores que no dan una direccion",
                    "Esta direccion nos indica donde tenemos que cavar, es este caso es X que seria 12, por lo tanto nos toca en la casilla 12",
                    "Ahora que sabes esto, es tu turno de encontrar los objetos, te dejare la operacion el mapa de siempre",
                    "Puedes revisar este  <u><link=\"https://www.youtube.com/watch?v=ZzgQ9OCULzo\">Link </link> </u> si aun te queda alguna duda",
                };
                break;
            // First site level. From 7 to 9, Background shows PeruMachupichu, which matches the
            // place described in these pages.
            case 7:
                Lvltext = new string [] {
                    "Genial veo que lo entendiste perfectamente, Ahora es tiempo de ir a demostrar por el mundo de lo que estamos hechos!",
                    "Asi que toca demostrar todo aqui en Machu Pichu, en Cuzco - Peru, tierra de los antiguo poblado andino, se dice que se construyo en el siglo XV",
                    "y solo colocando piedras encimas de otras, una maravilla arquitectonica que ha durado hasta nuestros dias, te dejo"
                };
                break;
            // Two pages of extra subtraction practice before the move to a larger area.
            case 8:
                Lvltext = new string [] {
                    "Bien hagamos un par un ejercicio mas de resta para saber si esta claro todo.",
                    "Te dejo el mapa, yo se que pronto podras unirte a nosotros para abarcar terrenos mas grandes.",
                };
                break;
            // Announces the next site, which case 10 opens.
            case 9:
                Lvltext = new string[]{
                    "Ya que entendiste los conceptos basicos, comenzemos con el trabajo de verdad,despues de esto viajaremos a Caral tambien en Peru",
                    "La ciudad tiene es las antigua de Peru con mas de 5000 años de antigüedad, una de la civilizaciones mas antiguas de mundo",
                    "Chance encontramos algo bueno ahi, te dejo para que trabajes",        
                };
                break;
            // Background switches to PeruCaral from this level. Seven pages explain subtraction,
            // and the last uses the same rich-text link markup as case 6.
            case 10:
                Lvltext = new string[]{
                    "Ciudad nueva, desafios nuevos! tocara complicarnos un poco ya que necesito que entiendas como funciona la resta.",
                    "Esto nos ayudara a recorrer mas espacios.Por eso te explicare el siguiente ejemplo.",
                    "Una resta es cuando le restas un valor aun numero mas grande.",
                    "Por ejemplo cuando damos [10 pasos] obtenemos un valor positivo, pero si regresamos [4 pasos]",
                    "Hemos restado [4 pasos] a nuestro recorrido de 10 pasos, entonces ya no recorrimos [10 pasos]",
                    "Si no 6, esto represntado en lenguaje matematico seria [10 - 4 = 6 ](Recuerda que el orden es importante).",
                    "Y si aun tienes dudas no dudes en revisar este <u><link=\"https://www.youtube.com/watch?v=BuKpDUH9f3Q\">Link </link> </u>"
                };
                break;
            // Two pages announcing exercises that mix the operations learned so far.
            case 11:
                Lvltext = new string[]{
                    "Ya que entendiste los conceptos basicos, comenzemos con el trabajo de verdad",
                    "Mezclaremos las operaciones matematicas, te dejare todo en el mapa para que puedas guiarte",
                };
                break;
            // One page. The trailing comma after the only element is allowed in a C# array
            // initializer and adds no element.
            case 12:
                Lvltext = new string [] {
                    "Genial, vas entendiendo, practicaremos un poco mas, vale?.",
                    

                };
                break;
            // One page. Cases 13 to 17 each hold one or two short lines of encouragement between
            // exercises.
            case 13:
                Lvltext = new string[]{
                    "Dia nuevo, trabajo nuevo. Ya sabes como sirve te dejo todo en el mapa",
                };
                break;
            // Two pages warning that the exercises get harder.
            case 14:
                Lvltext = new string[]{
                    "Poco a poco se van complicando las cosas, asi que espero que estes preparado.",
                    "Con lo que has aprendido deberias estar listo para poder resolverlos",
                };
                break;
            // One page of praise.
            case 15:
                Lvltext = new string[]{
                    "Buen trabajo! veo que podemos encargarte este tipo de trabajos mas seguido.",
                };
                break;
            // One page saying a single job remains before the next stage.
            case 16:
                Lvltext = new string[]{
                    "Genia! solo un trabajo mas antes de pasar al siguiente nivel.",
                };
                break;
            // Announces the next site. Case 18 is the level where Background changes to
            // PeruPuruchuco.
            case 17:
                Lvltext = new string[]{
                    "Un ultimo trabajo antes de irnos a Puruchuco. Ya sabes que hacer lo dejo en tus manos",
                };
                break;
            // Background shows PeruPuruchuco from 18 to 22. Nine pages explain multiplication as
            // repeated addition, with a rich-text link on the eighth page.
            case 18:
                Lvltext = new string[]{
                    "Bienvenido a PURUCHUCO-PERU el que antaño fue el centro administrativo del periodo inca",
                    "Nuestro trabajo sera encontrar vestigios de su antigua civilizacion.",
                    "ahora es importante que entiendas el concepto de Multiplicacion,",
                    "Este se basa en el sumar el mismo numero varias veces, por ejemplo 5 x 4 es lo mismo que",
                    "Sumar 5 veces 4, o 4 veces 5, visto de forma mas sencilla, seria esto [5 + 5 + 5 + 5 = 5 x 4 ]",
                    "O [4 + 4 + 4 + 4 + 4 = 4 x 5] , asi con cualquier multiplicacion.",
                    "Cavaremos un par de excavaciones con guia para que te vayas acostumbrando",
                    "Te deseo suerte, y si aun tienes dudas de como funciona puedes revisar este <u><link=\"https://youtu.be/aEh9WnqiyAg?si=cBj2aCtaEXtl6ZYD\">Link </link> </u>",
                    "o revisar tus GUIAS en el mapa o en la sala de PRACTICAS"
                };
                break;
             // Cases 19 to 22 count down the remaining exercises, writing each count as a product:
             // 4, then 3, 2 and 1.
             case 19:
                Lvltext = new string [] {
                    "Bien, practiquemos un poco mas te dejare mas ejercicios de esto.",
                    "Hagamos unos 4 mas o [1 x 4], Si me vas entendiendo."
                };
                break;
                case 20:
                    Lvltext = new string [] {
                        " bien ,otros 3 mas o [1 x 3].",
                    };
                    break;
                case 21:
                    Lvltext = new string [] {
                        "[1 x2] vamos! falta poco!"
                    };
                    break;
                case 22:
                    Lvltext = new string [] {
                        "[1 x 1 = 1] este es el ultimo!"
                    };
                    break;
                // Background switches to Guatemala from this level. Four pages introduce the site
                // and say the player now works without help.
                case 23:
                    Lvltext = new string[]{
                        "Bienvenido a Guatemala! tierra maya, en especifico TIKAL que antaño fue uno de los centros del mundo maya",
                        "laqui se encuentra el templo del Gran Jaguar, aunque fue abandonada por casi 800 años,",
                        "aun conserva parte de la aquitectura de los mayas que vivieron en este gran templo",
                        "Asi que toca demostrar que eres capaz de hacerlo sin las ayuda, espero mucho de ti."
                    }; 
                break;
                // One page. As with every one-page case, the dialogue ends on the first
                // DisplayNextSentence call after it appears.
                case 24:
                    Lvltext = new string [] {
                        "Hagamos una prueba mas solo para estar seguros hagamos un par de pruebas mas, te parece?",
                    };
                    break;
                // Two pages of encouragement before the next exercise.
                case 25:
                    Lvltext = new string[]{
                        "Vamos muy bien, a este ritmo podrias quitarme hasta el puesto JAJAJA, espero que no pase!.",
                        "Bueno ya sabes como va esto, te dejo el mapa, Tu puedes!"
                    }; 
                break;
                // One page announcing more exercises of the same kind.
                case 26:
                    Lvltext = new string[]{
                        "Te encargare excavaciones de este tipo, por ahora asi que espero que estes preparado"
                    };
                    break;
                // Cases 27 to 31 count down five zones, one per level: 5, 4, 3, 2 and 1.
                case 27:
                    Lvltext = new string[]{
                        "Listo para empezar? Tenemos que limpiar unas 5 zonas, asi que vamos comenzando"
                    };
                    break;
                case 28:
                    Lvltext = new string[]{
                        "4 zonas mas"
                    };
                    break;
                case 29:
                    Lvltext = new string[]{
                        "3 zonas mas amigo."
                    };
                    break;
                case 30:
                    Lvltext = new string[]{
                        "2 zonas mas y terminamos"
                    };
                    break;
                case 31:
                    Lvltext = new string[]{
                        "1 zona mas! Vamos!!"
                    };
                    break;
                // Seven pages introduce division, with a remainder example and a rich-text link on
                // the last page. This is the last level before Background changes to Grecia.
                case 32:
                    Lvltext = new string[]{
                        "Es tiempo de aprender una operacion nueva que nos va a ayudar en el futuro, La DIVISION.",
                        "Esta consiste en repartir de forma equitativa por ejemplo si tenemos 4 manzanas y 2 personas",
                        "queremos repartir la misma cantidad de manzanas entre las 2 personas por lo que a cada persona le tocaria 2 manzanas",
                        "esto en representacion matematica seria [ 4 / 2 = 2 ] y por ejemplo si hicieramos [ 5 / 2 ], el resultado seria 2",
                        "Pero con residuo de 1. De momento solo haremos divisiones sin residuo pero tenlo en cuenta.",
                        "Otra forma de hacerlo es restar el valor de las personas al valor de las manzanas y contar cuantas veces pasa.",
                        "Bueno, si algo no te quedo claro puedes checar este <u><link=\"https://www.youtube.com/watch?v=mQ4wKV9_pZs\">Link.</link></u> o en la guias de tu mapa"                                    
                    };
                    break;
                // Background switches to Grecia here and keeps it through level 39. Four pages
                // introduce the site.
                case 33:
                    Lvltext = new string[]{
                        "Si entendiste bien como funciona la division, es tiempo de hacerlo en el otro lado del continente, especificamente GRECIA.",
                        "Donde nos encontramos ahorita en la zona arqueologica de DELFOS , donde encontramos el Teatro de Delfos ",
                        "Un aforo que podia albergar hasta 5 mil espectadores de las obras clasicas, como el drama de edipo",
                        "Bueno basta de explicaciones ya sabes que toca trabajar, asi que manos a la obra"                             
                    };
                    break;
                // Cases 34 to 37 are one page each and close the division exercises at 37.
                case 34:
                    Lvltext = new string[]{
                        "Empiezo a creer que eres capaz de ir un poco mas alla,sigamos adelante.",
                    };
                    break;
                case 35:
                    Lvltext = new string[] {
                        "Recuerda no confiarte que las cosas siempre se pueden dificultar de momento.",
                    };                    
                    break;
                case 36:
                    Lvltext = new string[]{
                        "Hagamos 2 ejercicios mas para comprobar que lo haz entendido bien",
                    };
                    break;
                case 37:
                    Lvltext = new string[]{
                        "Bien, esta es tu prueba final para ver si entendiste la division.",
                    };
                    break;
                // Seven pages on negative numbers, the last one with a rich-text link.
                case 38:
                    Lvltext = new string[]{
                        "Hagamos algo un poco mas complicado, ¿Conoces el concepto de numeros negativos?",
                        "Mira basicamente es cuando restas de mas a un numero positivo, por ejemplo:",
                        "Si yo doy 15 pasos tengo un numero de [15], pero ahora retrocedo 20 pasos tendria un numero de [-20]",
                        "Termine caminando 5 pasos menos de los que inicialmente di, esto en numeros matematicos, quedaria como:",
                        "[ 15-20 = -5] es muy importante remarcar el [-] cuando se habla de numeros negativos.",
                        "O terminaras en una coordenada totalmente erronea.",
                        "Si aun te queda dudas puedes revisar este <u><link=\"https://www.youtube.com/watch?v=mQ4wKV9_pZs\">Link</link></u> o en la guias de tu mapa."                  
                    };  
                    break;
                // Two pages announcing the site that case 40 opens.
                case 39:
                    Lvltext = new string[]{
                        "¿No quieres ir a argentina? nos acaba de llegar noticias de alla, tal vez sea bueno probar tus nuevas habilidades.",
                        "Termines aqui y tomemos un avion para alla"                       

                    };
                    break;
                // From 40 on, Background shows Argentina for every higher level, including those
                // that fall to the default text here.
                case 40:
                    Lvltext = new string[] {
                           "Bienvenido a Argentina Tierra de la carne y el mate, parece ser que nos encargaron un nuevo trabajo aqui",
                           "Actualmente nos encotramos en Pucara que en Quechua significa fortaleza de Tilcara, un sitio arquelogico a 80 metros de altura",
                           "conformado por diferentes contrucciones realizadas por los indigenas TILCARAS aun no hay mucha informacion al respecto",
                           "Y por eso es que estamos aqui para descubrir mas sobre ellos, asi que manos a la obra"
                    };                  
                    break;
                // One page. Level 42 has no case and shows the default line.
                case 41:
                    Lvltext = new string[]{
                        "Vamos novato, uno mas, empiezo a creer que tienes potencial para mas"                        
                    };
                    break;
                // Six pages on reading order and parentheses, the last one with a rich-text link.
                case 43:
                    Lvltext = new string[]{
                        "Parece que esta excavacion se complico, te explico rapido para que no te pierdas",
                        "Cuando hay una operacion varias operaciones, se leen de izquierda a derecha, a menos que este marcados por un partesis",
                        "Por ejemplo [(2 x 3) + 6 ] = [ 2 x 3 + 6], Cuando veas que una operacion esta entre parentesis como -> [ ( 5 x 4 ) ]",
                        "Resolveras primero el parentesis, por ejemplo: [ 2+ (4 x 5)], en este ejemplo primero resolvemos el parentesis",
                        "Por lo cual quedaria [ 2 + (20)] y este ejercicio ya lo sabes resolver, es 22, de todas formas si no te quedo claro",
                        "Puedes revisar este <u><link=\"https://www.youtube.com/watch?v=RZzyWljhMEw\">Link </link> </u>, igual te dejo el link en tu guia"
                    };
                    break;
                // Four pages on sign rules for multiplying positive and negative numbers, with a
                // rich-text link on the third.
                case 44:
                    Lvltext = new string[] {
                        "Es importante tambien conocer las reglas de signos, para no cometer errores entre numeros negativos y positivos, para eso",
                        "existe un cuadro de como trabajar los casos, recuerda bien esto (+)(+)=(+), (+)(-) = (-), (-)(+) = (-), (-)(-)=(+) ",
                        " si aun no lo entiendes puedes revisar este video <u><link=\"https://www.youtube.com/watch?v=6f40XK7nssY\">Link </link> </u> por si acaso no lo entendiste",
                        "como siempre te lo voy a dejar en tu mapa para que puedas consultarlo cuando gustes y lo pondre al lado las coordenadas te hara falta."
                    };
                    break;
                // One page. Level 46 has no case and takes the default line.
                case 45:
                    Lvltext = new string[]{
                        "Vamos a ver si eres capas de hacerte llamar experto, Te advierto que apartir de aqui ya casi no tendras mi ayuda, vale?"
                    }; 
                    break;
                // Two pages. Levels 48 to 50 have no case and take the default line.
                case 47:
                    Lvltext = new string[]{
                        "Ya que tienes mi confianza de arquelogo, te dejare el trabajo de esta semana, si lo haces en menos tiempo mejor",
                        "Pero dependera de ti cuanto te tardes."
                    }; 
                    break;
                // Highest numbered case, with two closing pages. Every level above 51 repeats the
                // default line.
                case 51:
                    Lvltext = new string[]{
                        "Fuiste de mucha ayuda novato, o deberia llamarte arqueologo, a partir de aqui todo es desconocido y dependera de ti cuanto quieras seguir",
                        "Fue un honor trabajar contigo"
                    };
                    break;
                     // Reached by any level without its own case, including 0 when no level was
                     // stored. It has one page, so the dialogue closes on the next
                     // DisplayNextSentence call.
                     default: 
                    Lvltext = new string[]{  
                        "Es agradable ver que no te rindes.Dicen que el trabajo nunca acaba asi que ya sabes como va esto, lo dejo en tus manos"             
                             };
                    break;
                        }   
              }
              }
