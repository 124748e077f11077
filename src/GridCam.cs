/*
 * Builds a numbered coordinate grid for the level number stored in PlayerPrefs, poses an
 * arithmetic question whose answer is one cell, and lets the player pan and zoom an orthographic
 * camera over it. Start runs in a fixed order: Gridcase sets the grid bounds for the level,
 * OperationSwitch draws the target X and Y within those bounds and writes the question texts, the
 * camera limits are derived from the same bounds, and the GenerateGrid coroutine then spawns the
 * cells and flags the target tile. Each frame, LateUpdate handles zoom and drag, and Update polls
 * the stored attempt count to show the retry panel after five misses.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
public class GridCam : MonoBehaviour
{
    /*
     $struct
     - cambiar los parametros de la camara
     -tamaño de celda 
     - matris de objetos 
     - empezar corutina
    */

    /// <summary>
    /// Prefab de la celda del grid que se utilizará para crear la cuadrícula.
    /// </summary>
    public GameObject gridCellPrefab;

    /// <summary>
    /// El valor del tamaño de la celda.
    /// </summary>
    public float cellSize = 1f;

    /// <summary>
    /// Velocidad a la que la cámara se moverá.
    /// </summary>
    public float cameraSpeed = 5f;

    /// <summary>
    /// Umbral de los bordes del juego.
    /// </summary>
    public float edgeThreshold = 10f;

    /// <summary>
    /// Velocidad a la que se realizará el aumento.
    /// </summary>
    public float zoomSpeed = 2f;

    /// <summary>
    /// Zoom mínimo.
    /// </summary>
    public float minZoom = 3f;

    /// <summary>
    /// Zoom máximo.
    /// </summary>
    public float maxZoom = 20f;

    /// <summary>
    /// Panel donde aparece la operacón del caso correspondiente.
    /// </summary>
    public GameObject panelXY;

    /// <summary>
    /// guarda la ultima posición de la cámara.
    /// </summary>
    public float previousCameraSize;

    /// <summary>
    /// guarda la posición mínima de la cámara
    /// </summary>
    public Vector2 minCameraPosition;

    /// <summary>
    /// guarda la máxima posición de la cámara
    /// </summary>
    public Vector2 maxCameraPosition;
    /// <summary>
    /// OperationSwitch writes these on every draw attempt, so after its loops they hold the text of
    /// the accepted draw; X and Y below receive copies of these strings once the switch ends.
    /// </summary>
    public TMP_Text textoTMPX;    // Referencia al componente de texto para eje x. 
    public TMP_Text textoTMPY;    // Referencia al componente de texto para eje y. 
    public TMP_Text X;    // Referencia al componente de texto para eje x. 
    public TMP_Text Y;    // Referencia al componente de texto para eje y. 
    /// <summary>
    /// Shown by Start only when the level number is 44 or higher, the same threshold GuiasScroll
    /// uses for its signos button.
    /// </summary>
    public GameObject signos; // Referencias para hablitarlos

    /// <summary>
    /// Passed to every spawned Tile and set to opaque black by GenerateGrid.
    /// </summary>
    public TextMeshProUGUI Palas; // Referencia al componente de texto TMP para setearla
    /// <summary>
    /// Parent transform under which GenerateGrid instantiates every cell.
    /// </summary>
    public Transform parentObject;
    /// <summary>
    /// Handed as Next to the target tile only, and shown by Trys with a failure message after five
    /// attempts.
    /// </summary>
    public GameObject Reiniciar; // Referencia para habilitar o deshabilitar el panel de salida
    /// <summary>
    /// Activated in Start, hidden by Trys on failure, and given to each Tile as its Grid.
    /// </summary>
    public GameObject TileMap; // Objeto tipo Grid que esta de parent para los Tiles que se generan como hijos

    /// <summary>
    /// Highest X index, inclusive, set by Gridcase; gridHeight is the same for Y.
    /// </summary>
    private int gridWidth; // ancho del grid
    private int gridHeight; // alto del grid
    /// <summary>
    /// Lowest X index, inclusive, zero or negative; with gridWidth 30 and gridWidthMinus -30 the
    /// columns run from -30 to 30, which makes 61 cells per row.
    /// </summary>
    public int gridWidthMinus;  // Porlongitud se trabaja con numeros positivos y negativos -i
    public int gridHeightMinus; // Porlongitud se trabaja con numeros positivos y negativos -j

    /// <summary>
    /// Stored in world space, not screen pixels, so CameraMove can subtract it directly from
    /// another world point.
    /// </summary>
    private Vector3 lastMousePosition; // ultima posición del mouse

    /// <summary>
    /// Bool si el mouse se mueve.
    /// </summary>
    public bool isDragging = false;

    /// <summary>
    /// El eje X de la operación.
    /// </summary>
    private int OpX;

    /// <summary>
    /// El eje Y de la operación.
    /// </summary>
    private int OpY;

    /// <summary>
    /// Numero de intentos despues de 5 te habilita el panel de fallar.
    /// </summary>
    private int numClicks;

    /// <summary>
    /// numero de caso de la operación. 
    /// </summary>
    private int lvlcase;

    /// <summary>
    /// Texto del panel de salida.
    /// </summary>
    private TextMeshProUGUI tmpTexto;

    private void Start()
    {
        signos.SetActive(false);
        TileMap.SetActive(true);
        panelXY.SetActive(false);
        // PlayerPrefs.GetInt returns 0 when the key is absent; 0 matches no explicit case, so both
        // Gridcase and OperationSwitch fall through to their default branches.
        lvlcase = PlayerPrefs.GetInt("lvlnumber");  //iguala lvlcase a lvlnumber
        Debug.Log(string.Format("{0}, lvlcase", lvlcase));

        // Gridcase must run first because OperationSwitch receives its four bounds, and
        // OperationSwitch must run before the coroutine because GenerateGrid compares each cell
        // with OpX and OpY.
        Gridcase();
        OperationSwitch(gridWidth, gridWidthMinus, gridHeight, gridHeightMinus);

        // Camera limits match the centres of the outer cells. With gridWidth 30, gridWidthMinus
        // -30 and cellSize 1, halfWidth is 15 and halfWidthNew is -30 - 15 = -45; GenerateGrid
        // places column x at -15 + x, so columns -30 to 30 span -45 to 15, the same range.
        float halfWidth = (gridWidth * cellSize) / 2f;
        float halfHeight = (gridHeight * cellSize) / 2f;
        float halfWidthNew = (gridWidthMinus * cellSize) - halfWidth;
        float halfHeightNew = (gridHeightMinus * cellSize) - halfHeight;

        // Minimum corner of the clamp in CameraMove; for levels with no negative side
        // (gridWidthMinus 0, gridWidth 20) it is -10, against a maximum of 10.
        minCameraPosition = new Vector2(halfWidthNew, halfHeightNew);
        maxCameraPosition = new Vector2(halfWidth, halfHeight);

        // Iniciar la generación del grid
        StartCoroutine(GenerateGrid());

        //Signos
        if (lvlcase >= 44)
        {
            // Shown only from level 44, where OperationSwitch uses its default mixed-sign
            // expressions.
            signos.SetActive(true);
        }
    }

    /// <summary>
    /// Runs after every Update in the frame, so an Escape that cleared isDragging in Update is
    /// already applied here, unless the button is pressed again in this same frame.
    /// </summary>
    private void LateUpdate()
    {
        // AUMENTA O DISMINUYE EL TAMAÑO EL GRID CON EL SCROLL DEL MOUSE
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        // Scrolling forward gives a positive axis value and shrinks orthographicSize, which zooms
        // in. Example: size 10, scroll 0.1 and zoomSpeed 2 give 9.8; the result is always held
        // between minZoom and maxZoom.
        Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize - scroll * zoomSpeed, minZoom, maxZoom);

        if (Input.GetMouseButtonDown(0))
        {
            isDragging = true;
            // The world point under the cursor at press time is the reference, so the first drag
            // frame measures its offset from where the press happened.
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
        }
        // Called every frame; it does nothing unless isDragging is set.
        CameraMove();
    }

    /// <summary>
    /// Escape ends a drag without the mouse button being released; Trys is polled every frame
    /// because the attempt count lives in PlayerPrefs and not in a field of this class.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isDragging = false;
        }
        Trys();
    }

    /// <summary>
    /// Genera el grid, en una corutina pues el generar el sistema de coordenadas es mandado a llamar en la funcion Start()
    /// </summary>
    private IEnumerator GenerateGrid()
    {
        // Index 0 sits at half the positive extent to the left and below the origin, and cell (x,
        // y) goes to start plus its index times cellSize. Example: gridWidth 20, cellSize 1 gives
        // a start of -10, so column 0 sits at -10 and column 20 at 10.
        Vector3 startPosition = new(-gridWidth / 2f * cellSize, -gridHeight / 2f * cellSize, 0f);

        // Both bounds are inclusive, giving (gridWidth - gridWidthMinus + 1) columns and
        // (gridHeight - gridHeightMinus + 1) rows; levels 1 and 2 (width 15, height 0) produce a
        // single row of 16 cells.
        for (int y = gridHeightMinus; y <= gridHeight; y++)
        {
            for (int x = gridWidthMinus; x <= gridWidth; x++)
            {
                Vector3 cellPosition = startPosition + new Vector3(x * cellSize, y * cellSize, 0f);
                GameObject gridCell = Instantiate(gridCellPrefab, cellPosition, Quaternion.identity, parentObject);
                // Cell setup below runs only when the prefab has a TextMeshPro somewhere in its
                // children; the Tiles component is read from the root object.
                TextMeshPro cellText = gridCell.GetComponentInChildren<TextMeshPro>();

                if (cellText != null)
                {
                    Tiles tile = gridCell.GetComponent<Tiles>();
                    // The object name and the tile id use the same "x,\ny" format, while the
                    // visible label adds the axis letters.
                    gridCell.name = string.Format("{0},\n{1}", x, y);
                    cellText.text = string.Format("x {0},\ny {1}", x, y);
                    tile.x = x;
                    tile.y = y;
                    tile.id = string.Format("{0},\n{1}", x, y);
                    tile.Grid = TileMap;
                    tile.panel = panelXY;
                    tile.palas = Palas;
                    Palas.color = new Color(0f, 0f, 0f, 1f);

                    // Only the cell whose indices equal the drawn target becomes valid and gets
                    // the exit panel as Next; every other cell is marked invalid.
                    if (OpX == x && OpY == y)
                    {
                        Debug.Log(string.Format("{0},\n{1} objeto TRUE", x, y));
                        if (tile != null)
                        {
                            tile.valido = true;
                            tile.Next = Reiniciar; //boton de salida 
                        }
                    }
                    else
                    {
                        if (tile != null)
                        {
                            tile.valido = false;
                        }
                    }
                }
            }

            // Pauses one frame after each row whose y is a multiple of 10, so instantiation is
            // spread over several frames; for rows -30 to 30 that is 7 pauses. Cells therefore
            // keep appearing after Start has returned.
            if (y % 10 == 0)
            {
                yield return null;  // Espera un cuadro antes de continuar con la próxima iteración
            }
        }
    }

    /// <summary>
    /// Función para los intentos de acierto en los casos.
    /// </summary>
    private void Trys()
    {
        // The attempt count is read from PlayerPrefs each frame. Writing 0 back before showing the
        // panel means the panel opens once per five misses instead of on every later frame.
        numClicks = PlayerPrefs.GetInt("intentos");
        if (numClicks >= 5)
        {
            panelXY.SetActive(false);
            numClicks = 0;
            PlayerPrefs.SetInt("intentos", numClicks);
            TileMap.SetActive(false);
            // The search includes inactive children because Reiniciar is only activated after its
            // text is set.
            tmpTexto = Reiniciar.GetComponentInChildren<TextMeshProUGUI>(true);
            tmpTexto.text = "Parece que no encontraste el sitio.\n ¿Quieres volver a intentarlo?.";
            Reiniciar.SetActive(true);
        }
    }

    /// <summary>
    /// Función que mueve la camara con el algoritmo necesario para que no se salga del rango.
    /// </summary>
    private void CameraMove()
    {
        // The camera moves by the difference between the previous and the current world point
        // under the cursor, so the content follows the mouse. Example: if the point under the
        // cursor moved from (4, 2) to (3, 2), the camera moves +1 in x.
        if (isDragging)
        {
            Vector3 currentMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 movement = lastMousePosition - currentMousePosition;
            Camera.main.transform.position += new Vector3(movement.x, movement.y, 0f);
            // Sampled again after the move because moving the camera changes which world point
            // lies under the same screen position; reusing the old value would double the next
            // step.
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // RESTRINGE LA PANTALLA A SOLO MOVERSE EN EL RANGO DE LOS VALORS ASIGNADOS. 
            // Get the current camera position
            Vector3 cameraPosition = Camera.main.transform.position;

            // Keeps the camera centre inside the cell-centre range computed in Start; levels 1 and
            // 2 have a height of 0, so vertical position is pinned to 0.
            cameraPosition.x = Mathf.Clamp(cameraPosition.x, minCameraPosition.x, maxCameraPosition.x);
            cameraPosition.y = Mathf.Clamp(cameraPosition.y, minCameraPosition.y, maxCameraPosition.y);

            Camera.main.transform.position = cameraPosition;
        }
    }

    /// <summary>
    /// Los switch cases de las operaciones en los casos.
    /// </summary>
    /// <param name="x"> El ancho del grid.</param>
    /// <param name="xm"> La longitudad de lado negativo en el eje X.</param>
    /// <param name="y"> El alto del grid.</param>
    /// <param name="ym">La longitud del lado negativo en el eje Y.</param>
    private void OperationSwitch(int x, int xm, int y, int ym)
    {
        // Each level case repeats a do-while that draws random operands, writes the expression
        // text and computes its value, until the value lies inside the inclusive bounds passed in.
        // The text is written inside the loop, so the last text shown always matches the stored
        // result. Unity's integer Random.Range excludes its upper bound, so Random.Range(xm, x)
        // yields xm to x - 1. A loop ends only when a draw lands in range.
        int opX = 0;
        int opY = 0;
        int case1 = 0;
        int post1 = 0;
        int icas = 0;
        int jcas = 0;
        int postPar = 0;

        switch (lvlcase)
        {
            case 1:
            case 2:
                do
                { //REVISA QUE EL NUMERO QUE SALIO SEA MENOR O IGUAL AL GRID, SI NO REPITE HASTA QUE SALGA UN NUMERO CORRECTO.
                    // With xm 0 and x 15, the draw is 0 to 14 and always in range, so the loop
                    // runs once; OpY is fixed at 0 to match the single-row grid.
                    case1 = Random.Range(xm, x);
                    opX = case1;
                    textoTMPX.text = string.Format(" X = {0}", case1);
                    textoTMPY.text = " Y = 0";

                }
                while (opX < xm || x < opX);
                OpX = opX;
                OpY = 0;
                break;
            case 3:
            case 4:
                do
                {
                    // Gridcase gives levels 3 and 4 a width of 0, so X is fixed at 0 and only Y is
                    // drawn, from 0 to 14.
                    case1 = Random.Range(ym, y);
                    opY = case1;
                    textoTMPX.text = " X = 0";
                    textoTMPY.text = string.Format(" Y = {0}", case1);
                } while (opY < ym || y < opY);
                OpX = 0;
                OpY = opY;
                break;
            case 5:
                do
                { //Caso 5
                    // X is drawn from the Y range here; level 5 uses a 20 by 20 grid from 0, so
                    // both ranges are 0 to 19.
                    case1 = Random.Range(ym, y);
                    opX = case1;
                    textoTMPX.text = string.Format(" X = {0}", case1);
                }
                while (opX < xm || x < opX);
                do
                { //Caso 5
                    case1 = Random.Range(ym, y);
                    opY = case1;
                    textoTMPY.text = string.Format(" Y = {0}", case1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;
            case 6:
            case 7:
            case 8:
            case 9:
                do
                {
                    // Two operands from 0 to x - 1 are summed and drawn again while the sum
                    // exceeds x. Example with x 20: 7 + 9 = 16 is kept, 12 + 11 = 23 is drawn
                    // again.
                    case1 = Random.Range(xm, x);
                    post1 = Random.Range(xm, x);
                    opX = case1 + post1;
                    textoTMPX.text = string.Format(" X = {0} + {1} ", case1, post1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(xm, x);
                    post1 = Random.Range(xm, x);
                    opY = case1 + post1;
                    textoTMPY.text = string.Format(" Y = {0} + {1} ", case1, post1);
                }
                while (opY < xm || x < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 10:
            case 11:
            case 12:
            case 13:
                do
                {
                    // The difference is drawn again while negative, since xm is 0 for these
                    // levels; for example 8 - 3 = 5 is kept and 3 - 8 is drawn again.
                    case1 = Random.Range(xm, x);
                    post1 = Random.Range(xm, x);
                    opX = case1 - post1;
                    textoTMPX.text = string.Format(" X = {0} - {1}", case1, post1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    post1 = Random.Range(ym, y);
                    opY = case1 - post1;
                    textoTMPY.text = string.Format(" Y = {0} - {1}", case1, post1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 14:
                do
                { //Caso 14
                    // Three-term sum; on the 30-wide grid, 10 + 12 + 5 = 27 is kept.
                    case1 = Random.Range(xm, x);
                    post1 = Random.Range(xm, x);
                    int post3 = Random.Range(xm, x);
                    opX = case1 + post1 + post3;
                    textoTMPX.text = string.Format(" X = {0} + {1} + {2}", case1, post1, post3);
                }

                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    post1 = Random.Range(ym, y);
                    int post3 = Random.Range(ym, y);
                    opY = case1 + post1 + post3;
                    textoTMPY.text = string.Format(" Y = {0} + {1} + {2}", case1, post1, post3);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 15:
                do
                { //Caso 15 positivo y negativo suma y resta 
                    case1 = Random.Range(xm, x);
                    // The subtrahend is drawn below case1, so case1 - post1 is at least 1 whenever
                    // case1 exceeds xm; postPar is then added.
                    post1 = Random.Range(xm, case1);
                    postPar = Random.Range(xm, x);
                    opX = case1 - post1 + postPar;
                    textoTMPX.text = string.Format("X = {0} - {1} + {2}", case1, post1, postPar);
                }


                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    post1 = Random.Range(ym, y);
                    // The upper bound for postPar is the value postPar holds from the previous
                    // draw, first the last X-loop value and then the previous Y attempt.
                    postPar = Random.Range(ym, postPar);
                    opY = case1 + post1 - postPar;
                    textoTMPY.text = string.Format("Y = {0} + {1} - {2}", case1, post1, postPar);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 16:
                do
                {
                    // Each subtrahend is drawn below the previous one, so a - b - c can still fall
                    // below zero. Example: 20 - 9 - 4 = 7 is kept, 10 - 9 - 8 = -7 is drawn again.
                    case1 = Random.Range(xm, x);
                    post1 = Random.Range(xm, case1);
                    int post3 = Random.Range(xm, post1);
                    opX = case1 - post1 - post3;
                    textoTMPX.text = string.Format("X = {0} - {1} - {2}", case1, post1, post3);
                } while (opX < xm || x < opX);

                do
                {
                    case1 = Random.Range(ym, y);
                    post1 = Random.Range(ym, case1);
                    int post3 = Random.Range(ym, post1);
                    opY = case1 - post1 - post3;
                    textoTMPY.text = string.Format("Y = {0} - {1} - {2}", case1, post1, post3);
                } while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 17:
                do
                {
                    // Four descending subtractions for X, while the Y loop below uses four
                    // independent additions.
                    case1 = Random.Range(xm, x);
                    post1 = Random.Range(xm, case1);
                    int post3 = Random.Range(xm, post1);
                    int post4 = Random.Range(xm, post3);
                    opX = case1 - post1 - post3 - post4;
                    textoTMPX.text = string.Format("X = {0} - {1} - {2} - {3}", case1, post1, post3, post4);
                }


                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    post1 = Random.Range(ym, y);
                    int post3 = Random.Range(ym, y);
                    int post4 = Random.Range(ym, y);
                    opY = case1 + post1 + post3 + post4;
                    textoTMPY.text = string.Format("Y = {0} + {1} + {2} + {3}", case1, post1, post3, post4);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 18:
                do
                { //Caso 18
                    case1 = Random.Range(xm, x);
                    // On the 50-wide grid, case1 is 0 to 49 but only values up to 8 survive, since
                    // 9 x 6 = 54 exceeds 50; the text shows the repeated sum and its product form.
                    opX = case1 * 6;
                    textoTMPX.text = string.Format("X = {0}+{1}+{2}+{3}+{4}+{5}\nX = {6} x 6", case1, case1, case1, case1, case1, case1, case1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    opY = case1 * 3;
                    textoTMPY.text = string.Format("Y = {0}+{1}+{2}\nY = {3} x 3", case1, case1, case1, case1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 19:
                do
                {
                    case1 = Random.Range(xm, x);
                    // Repeated addition of eight copies; on the 50-wide grid only case1 up to 6
                    // fits (6 x 8 = 48).
                    opX = case1 * 8;
                    textoTMPX.text = string.Format("X = {0}+{1}+{2}+{3}+{4}+{5}+{6}+{7}\nX = {8} x 8", case1, case1, case1, case1, case1, case1, case1, case1, case1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    opY = case1 * 4;
                    textoTMPY.text = string.Format("Y = {0}+{1}+{2}+{3}\nY = {4} x 4", case1, case1, case1, case1, case1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 20:
                do
                {
                    case1 = Random.Range(xm, x);
                    // Seven copies for X (case1 up to 7) and five for Y (case1 up to 10) fit
                    // inside 50.
                    opX = case1 * 7;
                    textoTMPX.text = string.Format("X = {0} +{1} +{2} +{3} +{4} +{5} +{6}\nX = {7} x 7", case1, case1, case1, case1, case1, case1, case1, case1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    opY = case1 * 5;
                    textoTMPY.text = string.Format("Y = {0} +{1} +{2} +{3} +{4} \nY = {5} x 5", case1, case1, case1, case1, case1, case1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;
            case 21:
                do
                {
                    case1 = Random.Range(xm, x);
                    opX = case1 * 9;
                    textoTMPX.text = string.Format("X = {0} +{1} +{2} +{3} +{4} +{5} +{6} +{7}+{8}  \nX = {9} x 9", case1, case1, case1, case1, case1, case1, case1, case1, case1, case1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    // Y is case1 doubled, shown as a sum of two and as a product by 2.
                    opY = case1 + case1;
                    textoTMPY.text = string.Format("Y = {0}+{1} \nY = {2} x 2", case1, case1, case1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 22:
                do
                { //Caso 22
                    case1 = Random.Range(xm, x);
                    // On the 50 grid, X = case1 x 10 keeps case1 up to 5 and Y = case1 x 12 keeps
                    // it up to 4.
                    opX = case1 * 10;
                    textoTMPX.text = string.Format("X = {0} +{1} +{2} +{3} +{4} +{5} +{6} +{7}+{8}+{9}  \nX = {10} x 10", case1, case1, case1, case1, case1, case1, case1, case1, case1, case1, case1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    opY = case1 * 12;
                    textoTMPY.text = string.Format("Y = {0}+{1}+{2}+{3}+{4}+{5}+{6}+{7}+{8}+{9}+{10}+{11} \nY = {12} x 12", case1, case1, case1, case1, case1, case1, case1, case1, case1, case1, case1, case1, case1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 23:
                do
                { //Caso 23
                    case1 = Random.Range(xm, x);
                    post1 = Random.Range(xm, x);
                    // Product of two draws from xm to x - 1, drawn again while it exceeds x; a
                    // zero factor always gives 0, which is accepted.
                    opX = case1 * post1;
                    textoTMPX.text = string.Format("X = {0} x {1}", case1, post1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(ym, y);
                    post1 = Random.Range(ym, y);
                    opY = case1 * post1;
                    textoTMPY.text = string.Format("Y = {0} x {1}", case1, post1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 24:
            case 25:
                do
                {
                    // The first factor is 1 to 9 and the second comes from the grid range, so on
                    // the 50 grid 4 x 12 = 48 is kept.
                    case1 = Random.Range(1, 10);
                    post1 = Random.Range(xm, x);
                    opX = case1 * post1;
                    textoTMPX.text = string.Format("X = {0} x {1}", case1, post1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(1, 10);
                    post1 = Random.Range(ym, y);
                    opY = case1 * post1;
                    textoTMPY.text = string.Format("Y = {0} x {1}", case1, post1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
                do
                {
                    case1 = Random.Range(1, 10);
                    // Both factors start at 1, so the result is never 0; on the 20 grid 3 x 6 = 18
                    // is kept and 9 x 5 = 45 is drawn again.
                    post1 = Random.Range(1, x);
                    opX = case1 * post1;
                    textoTMPX.text = string.Format("X = {0} x {1}", case1, post1);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(1, 10);
                    post1 = Random.Range(1, y);
                    opY = case1 * post1;
                    textoTMPY.text = string.Format("Y = {0} x {1}", case1, post1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 32:
            case 33:
            case 34:
            case 35:

                do
                {
                    // The dividend is built as case1 x post1, so the division is exact and the
                    // answer is post1. Example: case1 3, post1 4 gives "X = 12 / 3" and the line
                    // "12-3-3-3-3", with four subtractions in total (one from indexin and three
                    // from the loop), and the result 4.
                    case1 = Random.Range(1, 10);
                    post1 = Random.Range(1, 10);
                    opX = case1 * post1;
                    Debug.Log(string.Format("{0} RX", opX));
                    string indexout1 = "";
                    string indexin = string.Format("-{0}", case1);
                    int count = opX / case1;
                    Debug.Log(string.Format("{0} j", count));
                    for (int j = 1; j < count; j++)
                    {
                        indexout1 = indexout1 + indexin;
                    }
                    Debug.Log(indexout1 + " for out");
                    textoTMPX.text = string.Format("X = {0} / {1}\n{2}{3}{4}", opX, case1, opX, indexin, indexout1);
                    // The stored answer becomes the quotient, and that quotient is what the while
                    // condition tests.
                    opX = opX / case1;
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(1, 10);
                    post1 = Random.Range(1, 10);
                    opY = case1 * post1;
                    Debug.Log(string.Format("{0} RY", opY));
                    string indexout2 = "";
                    // The Y version puts a space before each minus sign in the
                    // repeated-subtraction line.
                    string indexin2 = string.Format(" -{0}", case1);
                    int count2 = opY / case1;
                    Debug.Log(string.Format("{0} j Y", count2));
                    for (int j = 1; j < count2; j++)
                    {
                        indexout2 = indexout2 + indexin2;
                    }
                    textoTMPY.text = string.Format("Y = {0} / {1} \n{2}{3}{4}", opY, case1, opY, indexin2, indexout2);
                    opY = opY / case1;
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 36:
            case 37:
                do
                {
                    case1 = Random.Range(1, 15);
                    post1 = Random.Range(1, 15);
                    // Exact division with a quotient of 1 to 14; on the 30-wide grid of these
                    // levels the first draw always fits.
                    opX = case1 * post1;
                    textoTMPX.text = string.Format("X = {0} / {1}", opX, case1);
                    opX = opX / case1;
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(1, 15);
                    post1 = Random.Range(1, 15);
                    opY = case1 * post1;
                    textoTMPY.text = string.Format("Y = {0} / {1}", opY, case1);
                    opY = opY / case1;
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 38:
            case 39:
            case 40:
            case 41:
            case 42:

                do
                { // caso 38 para arriba
                    // case1 is 1 to x - 1 and post1 is made non-negative, so on the -30 to 30 grid
                    // the difference runs from -29 to 29 and the first draw always fits. Example:
                    // 5 and -12 become "X = 5 - 12", giving -7.
                    case1 = Random.Range(1, x);
                    post1 = Random.Range(xm, x);
                    if (post1 < 0) { post1 = -post1; };
                    opX = case1 - post1;
                    textoTMPX.text = string.Format("X = {0} - {1}", case1, post1);
                }
                while (opX < xm || x < opX);
                do
                { // caso 38 para arriba
                    case1 = Random.Range(1, y);
                    post1 = Random.Range(ym, y);
                    if (post1 < 0) { post1 = -post1; };
                    opY = case1 - post1;
                    textoTMPY.text = string.Format("Y = {0} - {1}", case1, post1);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 43:
                do
                {
                    case1 = Random.Range(1, x);
                    post1 = Random.Range(1, x);
                    int post2 = Random.Range(1, x);
                    int post3 = Random.Range(1, x);
                    // The product term makes large sums likely; with operands 1 to 29, only small
                    // factors keep the total at or below 30, such as 4 + 6 + (3 x 5) = 25.
                    opX = case1 + post1 + (post2 * post3);
                    textoTMPX.text = string.Format("X = {0} + {1} + ({2} x {3})", case1, post1, post2, post3);
                }
                while (opX < xm || x < opX);
                do
                {
                    case1 = Random.Range(1, y);
                    post1 = Random.Range(1, y);
                    int post2 = Random.Range(1, y);
                    int post3 = Random.Range(1, y);
                    // Same four operands as X, but here the product sits in the middle of the
                    // expression.
                    opY = case1 + (post1 * post2) + post3;
                    textoTMPY.text = string.Format("Y = {0} + ({1} x {2}) + {3}", case1, post1, post2, post3);
                }
                while (opY < ym || y < opY);
                OpX = opX;
                OpY = opY;
                break;

            case 51:
            default:
                // Covers level 44 and up and any unlisted level. A form from 1 to 5 is chosen
                // separately for X and for Y, so the two axes can get different kinds of
                // expression.
                int xcas3 = Random.Range(1, 6);
                int ycas3 = Random.Range(1, 6);

                switch (xcas3)
                {

                    case 1:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);

                            // Form 1 subtracts a product; operands may be negative on these grids,
                            // so the text wraps post1 in parentheses.
                            opX = case1 - post1 - (post2 * post3);
                            textoTMPX.text = string.Format("X = {0} - ({1}) - ({2} x {3})", case1, post1, post2, post3);
                        } while (opX < xm || x < opX);

                        break;
                    case 2:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);
                            // Form 2: a + (b x c) - d, with every operand from xm to x - 1.
                            opX = case1 + (post1 * post2) - post3;
                            textoTMPX.text = string.Format("X = {0} + ({1} x {2}) - ({3})", case1, post1, post2, post3);
                        }
                        while (opX < xm || x < opX);
                        break;
                    case 3:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(1, 10);
                            icas = Random.Range(1, 10);
                            // jcas is built as post3 x icas, so the shown division is exact.
                            // Example: case1 6, post3 2, icas 5 gives "X = 6 - (10 / 5) - (2)",
                            // which is 2.
                            jcas = post3 * icas;
                            opX = case1 - (jcas / icas) - post3;
                            textoTMPX.text = string.Format("X = {0} - ({1} / {2}) - ({3})", case1, jcas, icas, post3);
                        }
                        while (opX < xm || x < opX);
                        break;
                    case 4:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            post2 = Random.Range(1, 10);
                            icas = Random.Range(1, 10);
                            // post2 is drawn again from 1 to 9 and multiplied by icas so that jcas
                            // / icas returns it exactly.
                            jcas = post2 * icas;

                            opX = case1 - post1 + (jcas / icas);
                            textoTMPX.text = string.Format("X = {0} - ({1}) + ({2} / {3})", case1, post1, jcas, icas);
                        } while (opX < xm || x < opX);
                        break;
                    case 5:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);

                            // Form 5 adds the difference of two more operands after a - b.
                            opX = case1 - post1 + (post2 - post3);
                            textoTMPX.text = string.Format("X = {0} - ({1}) + ({2} - ({3}))", case1, post1, post2, post3);
                        } while (opX < xm || x < opX);
                        break;
                    default:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);

                            opX = case1 + post1 - (post2 - post3);
                            textoTMPX.text = string.Format("X = ({0} + {1}) - ({2} - ({3}))", case1, post1, post2, post3);
                        } while (opX < xm || x < opX);
                        break;


                }
                switch (ycas3)
                {

                    case 1:
                        do
                        {
                            // The Y forms mirror the X forms, and their operands are also drawn
                            // from xm to x - 1, while acceptance tests against ym and y.
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);

                            opY = case1 - post1 - (post2 * post3);
                            textoTMPY.text = string.Format("Y = {0} - ({1}) - ({2} x {3})", case1, post1, post2, post3);
                        } while (opY < ym || y < opY);

                        break;
                    case 2:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);
                            opY = case1 + (post1 * post2) - post3;
                            textoTMPY.text = string.Format("Y = {0} + ({1} x {2}) - ({3})", case1, post1, post2, post3);
                        }
                        while (opY < ym || y < opY);
                        break;
                    case 3:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(1, 10);
                            icas = Random.Range(1, 10);
                            jcas = post3 * icas;
                            opY = case1 - (jcas / icas) - post3;
                            textoTMPY.text = string.Format("Y = {0} - ({1} / {2}) - ({3})", case1, jcas, icas, post3);
                        }
                        while (opY < ym || y < opY);
                        break;
                    case 4:
                        do
                        {
                            // Y form 4 adds two grid-range draws and an exact quotient; case1 is
                            // not used in this form.
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);
                            post2 = Random.Range(1, 10);
                            icas = Random.Range(1, 10);
                            jcas = post2 * icas;

                            opY = post1 + post3 + (jcas / icas);
                            textoTMPY.text = string.Format("Y = {0} + {1} + ({2} / {3})", post1, post3, jcas, icas);
                        } while (opY < ym || y < opY);
                        break;
                    case 5:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);

                            opY = case1 - post1 + (post2 - post3);
                            textoTMPY.text = string.Format("Y = {0} - ({1}) + ({2} - ({3}))", case1, post1, post2, post3);
                        } while (opY < ym || y < opY);
                        break;
                    default:
                        do
                        {
                            case1 = Random.Range(xm, x);
                            post1 = Random.Range(xm, x);
                            int post2 = Random.Range(xm, x);
                            int post3 = Random.Range(xm, x);

                            opY = case1 + post1 - (post2 - post3);
                            textoTMPY.text = string.Format("Y = ({0} + {1}) - ({2} - ({3}))", case1, post1, post2, post3);
                        } while (opY < ym || y < opY);
                        break;


                }
                OpX = opX;
                OpY = opY;
                break;
        }
        // The panel is shown and the question copied to the second pair of labels only after both
        // axes have an accepted value.
        panelXY.SetActive(true);
        X.text = textoTMPX.text;
        Y.text = textoTMPY.text;
    }

    /// <summary>
    /// Switch case de los casos, en los que se asignan los grids del tamaño correspondiente
    /// </summary>
    private void Gridcase()
    {
        // Sets the four inclusive index bounds for the level; every case returns right after
        // assigning them.
        switch (lvlcase)
        {
            case 1:
            case 2:
                gridWidth = 15;
                // A height of 0 with both minimums at 0 gives one row, so only X varies.
                gridHeight = 0;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 3:
            case 4:
                // A width of 0 gives one column, so only Y varies.
                gridWidth = 0;
                gridHeight = 15;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 5:
            case 6:
                gridWidth = 20;
                gridHeight = 20;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 7:
                gridWidth = 25;
                gridHeight = 25;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 8:
                gridWidth = 30;
                gridHeight = 30;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 9:
                gridWidth = 35;
                gridHeight = 35;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;

            case 10:
                gridWidth = 10;
                gridHeight = 10;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 11:
                gridWidth = 20;
                gridHeight = 20;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 12:
            case 13:
                gridWidth = 25;
                gridHeight = 25;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 14:
            case 15:
            case 16:
            case 17:
                gridWidth = 30;
                gridHeight = 30;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
                // The 50 by 50 grid gives room for the repeated-multiplication targets of levels
                // 18 to 25.
                gridWidth = 50;
                gridHeight = 50;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;

            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
                gridWidth = 20;
                gridHeight = 20;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;
            case 35:
            case 36:
            case 37:
                gridWidth = 30;
                gridHeight = 30;
                gridWidthMinus = 0;
                gridHeightMinus = 0;
                return;

            case 38:
            case 39:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
                gridWidth = 30;
                gridHeight = 30;
                // From level 38 the grid extends to negative indices, matching the signed operands
                // that OperationSwitch draws from that level on.
                gridWidthMinus = -30;
                gridHeightMinus = -30;
                return;
            case 46:
            case 47:
            case 48:
            case 49:
                gridWidth = 40;
                gridHeight = 40;
                gridWidthMinus = -40;
                gridHeightMinus = -40;
                return;

            case 53:
            default:
                // Also reached for level 0 and for any level from 50 up; the grid spans -50 to 50
                // on both axes, which is 101 cells per side.
                gridWidth = 50;
                gridHeight = 50;
                gridWidthMinus = -50;
                gridHeightMinus = -50;
                return;
        }

    }

}
