/*
 * Builds one round's arena. It lays out nine spawn zones and eighteen bunker slots for the current
 * level, puts the player and the CPU turrets on distinct random zones, and spreads health, nuke
 * and shield bunkers over free slots according to difficulty. Later it drops one bonus bunker on a
 * timer. Awake fixes the turret count and offset before Start runs the placement: Start reads the
 * arena mesh, calls CreateZones, then calls the placement methods, which hand their result back
 * through rPosition and rPulledPosition. Start ends by setting allPlaced and starting the
 * GameManager timer, and from then on Update counts down to the bonus drop.
 */
using UnityEngine;
using System;

[System.Serializable]
public class prepareGameArena : MonoBehaviour
{

    
    /// <summary>
    /// Arena mesh taken from this object's MeshFilter in Start; CreateZones sizes the generated
    /// layouts from its local bounds.
    /// </summary>
    Mesh mesh ;
    
    /// <summary>
    /// Player prefabs, chosen in GrabPlayerPrefab by GameManager.sel_turret values 1 to 4.
    /// </summary>
    public Transform playerPrefab1, playerPrefab2,playerPrefab3, playerPrefab4  ;
    
    
    /// <summary>
    /// Enemy prefabs; ReturnEnemy picks one at random for each turret.
    /// </summary>
    public Transform cpuPrefab1, cpuPrefab2, cpuPrefab3, cpuPrefab4 ;
    /// <summary>
    /// Prefabs GrabBunkerPrefab returns for the kinds health, nuke, bonus and shield.
    /// </summary>
    public Transform bunkerHealth, bunkerNuke, bunkerBonus, shieldBonus;
    public GameObject GameLogicController;

    public GameObject MainPanoCamera;
    public GameObject NoiseCamera;
    public GameObject NoiseCamera2; 


    /// <summary>
    /// Boxed integer from GetMeAnOffsetValue, set in Awake only when offsetZeroZones is on; the
    /// placement methods add it to or subtract it from the ray's z for zones whose second value is
    /// 0.
    /// </summary>
    object offsetVal ;


    /// <summary>
    /// Boxed turret count: GameManager.sel_enemies when above zero, otherwise 1. Start places one
    /// CPU turret per unit, with ids 1 up to this value.
    /// </summary>
    object NumberTurrets;
    /// <summary>
    /// Static so Update can tell the arena is built; Start sets it true only after every piece is
    /// placed, and nothing in this class sets it back to false.
    /// </summary>
    public static  bool allPlaced = false;
    
    /// <summary>
    /// When false, zone picks start at 1, so zone 0 never gets a player or turret; in the default,
    /// RingLevel and LavaLevel layouts that zone is the arena centre.
    /// </summary>
    public bool useZoneZero = true;
    /// <summary>
    /// Turns on the z shift by offsetVal for zones whose second value is 0 and makes
    /// RandomTowerPlacement use its reduced switch.
    /// </summary>
    public bool offsetZeroZones = false;
    
    /// <summary>
    /// Upper bound for offsetVal; GetMeAnOffsetValue draws from half of it up to one below it.
    /// </summary>
    public int maxOffsetValue = 0;
    /// <summary>
    /// Boxed float set by CreateZones: two thirds of the arena's half width, which is the distance
    /// of the outer zones from the centre in the default layout.
    /// </summary>
    object closeToTheEdgeILooseMyHead;
    
    
    
    /// <summary>
    /// Shared result channel: the last ground hit of a player or turret placement, or the last
    /// bunker hit raised by randomBunkerYOffset. Start copies it into positionArray right after
    /// each placement, so the calls must stay in sequence.
    /// </summary>
    Vector3 rPosition;
    /// <summary>
    /// Last vertex DeformMesh raised, in the deformed mesh's local space; its y sets the spawn
    /// height on deformed levels. If no vertex lay inside the radius, it keeps the value from the
    /// previous call.
    /// </summary>
    Vector3 rPulledPosition;
    
    
    /// <summary>
    /// Spawn zones, indices 0 to 8 written by CreateZones. In SnowLevel and LavaLevel they are
    /// world positions used as they stand; in the other levels x and y give the horizontal x and z
    /// of a downward ray, and the placement code does not read the third value.
    /// </summary>
    public static UnityScript.Lang.Array zoneArray = new UnityScript.Lang.Array(new Vector2(0,0));
    /// <summary>
    /// Index 0 holds the player's position and index i the position of turret i, copied from
    /// rPosition after each placement.
    /// </summary>
    UnityScript.Lang.Array positionArray = new UnityScript.Lang.Array(new Vector3(0,0,0));
    
    /// <summary>
    /// Eighteen bunker slots, indices 0 to 17, filled by CreateZones and drawn from by
    /// PlaceBonusBunkers.
    /// </summary>
    UnityScript.Lang.Array bunkerArray = new UnityScript.Lang.Array() ;
    
    /// <summary>
    /// One flag per bunker slot: 11 marks it free and any other value marks it taken. It is never
    /// reset, so all bunker kinds placed in a round share it and never land in the same slot.
    /// </summary>
    UnityScript.Lang.Array bunkerPosition = new UnityScript.Lang.Array(11,11,11,11,11,11,11,11,11,11,11,11,11,11,11,11,11,11);
    /// <summary>
    /// One flag per zone, 11 meaning free; Start writes 0 for the player and i for turret i.
    /// </summary>
    UnityScript.Lang.Array alreadyPlaced = new UnityScript.Lang.Array(11,11,11,11,11,11,11,11,11);

    /// <summary>
    /// Boxed zone index chosen in Start and handed to the placement methods, which unbox it with
    /// (int).
    /// </summary>
    object rn;

    /// <summary>
    /// Enemy prefab picked by ReturnEnemy for the turret being placed.
    /// </summary>
    Transform cpuPrefab ; 

    /// <summary>
    /// Seconds left before the bonus bunker drops; set in Start and counted down in Update.
    /// </summary>
    float bonusTimer;
    /// <summary>
    /// Cleared when the bonus drops, so the drop happens once.
    /// </summary>
    bool runBonusTimer = false;
    

    
    /// <summary>
    /// Radius around the hit point, in the mesh's local units, inside which DeformMesh moves
    /// vertices.
    /// </summary>
    public float radius = 10;
    /// <summary>
    /// Height added to the hit's y when DeformMesh raises vertices.
    /// </summary>
    public float pull = 100;
    public float power = 2;
    /// <summary>
    /// Multiplier on the spawn height, not an added offset: with 1 the piece sits at the computed
    /// height, and with 1.5 a height of 4 becomes 6.
    /// </summary>
    public float turretOffset = 1;

    /// <summary>
    /// Fixed amount added to each bunker's ground-hit height in PlaceBonusBunkers.
    /// </summary>
    public float randomBunkerYOffset = 0.5f;
    
    
    /// <summary>
    /// Returns 360 raised to -((distance/inRadius)^2.5) - 0.01, clamped to 0..1. It falls smoothly
    /// from about 0.943 at distance 0 to about 0.333 at half the radius and about 0.0026 at the
    /// full radius.
    /// </summary>
    public static float niceFalloff(float distance,float  inRadius) {
        return Mathf.Clamp01(Mathf.Pow(360.0f, Mathf.Pow(distance / inRadius, 2.5f) * -1 - 0.01f));
    }
    
    /// <summary>
    /// Runs before Start, so offsetVal and NumberTurrets are set before any placement reads them.
    /// It also switches off the three cameras and reports the turret count to GameLogicController.
    /// </summary>
    public void Awake(){
        
        
        
        if( offsetZeroZones ){
            offsetVal = GetMeAnOffsetValue( maxOffsetValue ); 
            
        }
        
        
        
        // Any selection of zero or less still yields one turret.
        if( GameManager.sel_enemies>0 ){
            NumberTurrets = GameManager.sel_enemies;
        }else
        
         NumberTurrets = 1;
            
          
        
        // Uses the GameObject.camera accessor, so each of these three objects needs a Camera
        // component.
        MainPanoCamera.camera.enabled = false ;   
        NoiseCamera.camera.enabled = false;
        NoiseCamera2.camera.enabled= false;
        
        // SendMessage with default options requires a receiver, so GameLogicController needs a
        // HowManyTurrets method or Unity logs an error.
        GameLogicController.SendMessage("HowManyTurrets", NumberTurrets );
        
        
    }
    
    
    
    /// <summary>
    /// Builds the whole arena in one frame: zones, player, turrets, bunkers, HUD icons and the
    /// bonus timer, then starts the game.
    /// </summary>
    public void Start () {
        
        // Must come before CreateZones, which reads this mesh's bounds. The .mesh accessor gives
        // this object its own mesh instance.
        mesh = (GetComponent(typeof(MeshFilter)) as MeshFilter).mesh;
        
        CreateZones();
        
        
        // Number of zones CreateZones wrote; it is the exclusive upper bound of every zone pick
        // below.
        int totalZonesInt = zoneArray.length ;


        bool zoneAlreadyChosen = false;
        // Range with ints excludes its upper bound, so picks run 0..8, or 1..8 with useZoneZero
        // off.
        if(useZoneZero) {
        rn = UnityEngine.Random.Range(0,totalZonesInt);
        
        } else rn = UnityEngine.Random.Range(1,totalZonesInt);
           
        // Redraws until it hits a zone still marked 11; the loop only ends if at least one free
        // zone remains in the allowed range.
        while(!zoneAlreadyChosen){
            if( (int)alreadyPlaced[(int)rn] != 11 ){ 
                if(useZoneZero) {
                    rn = UnityEngine.Random.Range(0,totalZonesInt);
                    
                } else rn = UnityEngine.Random.Range(1,totalZonesInt);
                   
            }else
            {
                // Writing 0 claims this zone for the player, so no turret can take it.
                alreadyPlaced[(int)rn] = 0; 
                zoneAlreadyChosen = true; 
            }
        }
       
        // Puts the player on the zone. In SnowLevel and LavaLevel the player spawns at the zone
        // vector and rPosition is not written, so the value stored next is whatever rPosition
        // already held.
        RandomPlayerPlacement(rn) ; 
        positionArray[0] = rPosition;


        // Turret ids run from 1 to NumberTurrets, and each needs its own free zone: with
        // useZoneZero on, at most 8 fit beside the player, and with it off, at most 7.
        for(int i = 1; i <= Convert.ToInt32(NumberTurrets); i++){
            
           
            if(useZoneZero) {
            rn = UnityEngine.Random.Range(0,totalZonesInt);
            } else rn = UnityEngine.Random.Range(1,totalZonesInt);
            
            zoneAlreadyChosen = false; 
            
            while(!zoneAlreadyChosen){
                if( (int)alreadyPlaced[(int)rn] != 11 ){ 
                    if(useZoneZero) {
                    rn = UnityEngine.Random.Range(0,totalZonesInt);
                    } else rn = UnityEngine.Random.Range(1,totalZonesInt);
                }else
               { alreadyPlaced[(int)rn] = i; zoneAlreadyChosen = true; }
            }
            
            // These three levels pass false, so their turrets get no random 0..14 shift of the ray
            // start.
            if(GameManager.whichLevel == "LavaLevel" || GameManager.whichLevel == "MonolithLevel" ||GameManager.whichLevel == "RingLevel" ){
                RandomTowerPlacement( rn, i ,false);
            } else                      RandomTowerPlacement( rn, i,true );
           
            positionArray[i] = rPosition;
        }
        
       
        
        
        int diffi = GameManager.sel_diff;
        
      
        
        
        //Difficulty also will dictate the amount of Bunkersset down... thats what the numbers are representing.
        switch( diffi ){
            
            
             

            // Health and nuke counts per difficulty are 2, 3, 4 or 6 of each, and any other value
            // places none. Adding the shield and the later bonus, difficulty 4 uses 14 of the 18
            // slots.
            case 1: 
                PlaceBonusBunkers("health", 2);
                PlaceBonusBunkers("nuke", 2);
                
            break;
            
            case 2:
                 PlaceBonusBunkers("health", 3);
                 PlaceBonusBunkers("nuke", 3);
                
            break;
            
            case 3: 
                 PlaceBonusBunkers("health", 4);
                 PlaceBonusBunkers("nuke", 4);
                
            break;
            
            case 4: 
                 PlaceBonusBunkers("health", 6);
                 PlaceBonusBunkers("nuke",6);
               
            
            break; 
         
          
        }
        
        //Played each round
        PlaceBonusBunkers("shield", 1);
        
        // The health icon starts on and the nuke and shield icons off; Update turns the radar icon
        // on later.
        GameManager.instance.SetBonusIcon("health", "on");
        GameManager.instance.SetBonusIcon("nuke", "off") ;
        GameManager.instance.SetBonusIcon("shield", "off" ); 
        
        
        // Delay in seconds, drawn between a quarter of GameManager.timeLeft and all of it; with
        // timeLeft 120 the bonus drops between 30 and 120 seconds after Start.
        bonusTimer =  UnityEngine.Random.Range( Convert.ToSingle(GameManager.timeLeft) * .25f, Convert.ToSingle(GameManager.timeLeft) );//Since the game timer starts counting Backwards Make sure the start value is the Game Timer
        
        
        
         // Set only once every piece exists, so Update never drops the bonus during placement.
         allPlaced = true ; 

        runBonusTimer = true;  

        // The game and its timer start last, when the arena is complete.
        GameManager.instance.StartGame();  
        GameManager.instance.RunTimer();  
        
        
        
    }
    
  
    
    
    
    
    
    /// <summary>
    /// While the arena is built and the bonus is pending, counts bonusTimer down by frame time. At
    /// zero it places one bonus bunker, stops counting, queues the announce sound and lights the
    /// radar icon.
    /// </summary>
    public void Update(){

        if( allPlaced && runBonusTimer ){
        bonusTimer -= Time.deltaTime ;
        
            if( bonusTimer <= 0 ){ //The time where the bonus item is spawned
                PlaceBonusBunkers("bonus", 1 );
                runBonusTimer = false; 
                GameManager.playWhichTurretSound = "bonusAnnounce"; //plays the Bonus sound
                GameManager.instance.SetBonusIcon("radar", "on" ); 
               
            }
            
            

        }

        
       
    }
    
    

    /// <summary>
    /// Writes the nine zones and eighteen bunker slots for GameManager.whichLevel. SnowLevel,
    /// LavaLevel and RingLevel use fixed tables, MonolithLevel builds random grid positions from
    /// the mesh bounds, and any other level uses fixed bunker slots with zones set out in a 3-by-3
    /// pattern scaled to the arena.
    /// </summary>
    public void CreateZones(){
        
        var bounds = mesh.bounds;
        // Takes half the mesh's local x size as the arena radius; a width of 300 gives radius 150,
        // third 50 and close 100.
        var arenaRadius = bounds.size.x/2;
        var arenaThird = arenaRadius/3;
        var arenaClose = arenaRadius - arenaThird;
        
        // Kept in a field so the default branch below can place its outer zones.
        closeToTheEdgeILooseMyHead = arenaClose;
            
        if(GameManager.whichLevel == "SnowLevel"){
           
        // ToPositive and ToNegative only force the sign, so each entry is a plain coordinate, here
        // (52, 0, -8).
        bunkerArray[0] = new Vector3(  ToPositive( 52),  0,ToNegative( 8  ) ); 
        bunkerArray[1] = new Vector3(  ToPositive( 55),  0,ToPositive( 20  ) ); 
        bunkerArray[2] = new Vector3(  ToPositive( 33),  0,ToPositive( 30  ) ); 
        bunkerArray[3] = new Vector3(  ToNegative( 49),  0,ToPositive( 129  ) ); 
        bunkerArray[4] = new Vector3(  ToNegative( 50),  0,ToPositive( 82  ) ); 
        bunkerArray[5] = new Vector3(  ToNegative( 72),  0,ToPositive( 51  ) ); 
        bunkerArray[6] = new Vector3(  ToNegative( 76),  0,ToNegative( 51  ) ); 
        bunkerArray[7] = new Vector3(  ToNegative( 58),  0,ToNegative( 40  ) ); 
        bunkerArray[8] = new Vector3(  ToNegative( 45),  0,ToNegative( 16  ) ); 
        bunkerArray[9] = new Vector3(  ToNegative( 45),  0,ToPositive( 45 ) ); 
        bunkerArray[10] = new Vector3(  ToNegative( 49),  0,ToNegative( 89  ) ); 
        bunkerArray[11] = new Vector3( ToNegative( 3),  0,ToNegative( 56  ) ); 
        bunkerArray[12] = new Vector3( ToPositive( 48),  0,ToNegative( 80  ) ); 
        bunkerArray[13] = new Vector3( ToPositive( 48),  0,ToNegative( 42  ) ); 
        bunkerArray[14] = new Vector3( ToPositive( 73),  0,ToNegative( 42  ) ); 
        bunkerArray[15] = new Vector3( ToPositive( 48),  0,ToPositive( 18 ) ); 
        bunkerArray[16] = new Vector3( ToPositive( 53),  0,ToNegative( 4  ) ); 
        bunkerArray[17] = new Vector3( ToPositive( 47),  0,ToNegative( 113  ) ); 
            
        // SnowLevel zones are full world positions with a ground height in y; the placement
        // methods spawn at them directly without a raycast.
        zoneArray[0] = new Vector3( ToPositive(7 ),ToNegative(0.889f),ToNegative(2 ) );

        zoneArray[1] = new Vector3( ToNegative(2 ),ToNegative(0.221f),ToPositive(94  ) );

        zoneArray[2] = new Vector3( ToNegative(103 ),ToNegative(0.377f),ToNegative(2 ) );

        zoneArray[3] = new Vector3( ToNegative(103 ),ToNegative(1.192f),ToPositive(106  ) );

        zoneArray[4] = new Vector3( ToPositive(103 ),ToNegative(0.847f),ToPositive(96  ) );

        zoneArray[5] = new Vector3( ToPositive(119 ),ToNegative(0.874f),ToNegative(5 ) );
        
        zoneArray[6] = new Vector3( ToPositive(107 ),ToNegative(0.256f),ToNegative(110 ) );

        zoneArray[7] = new Vector3( ToPositive(10 ),ToNegative(1.716f),ToNegative(100 ) );

        zoneArray[8] = new Vector3( ToNegative(108 ),ToNegative(1.005f),ToNegative(99 ) );


        }else if(GameManager.whichLevel == "LavaLevel"){
            
          
            bunkerArray[0] = new Vector3(  ToNegative( 3),  0,ToNegative( 31  ) ); 
            bunkerArray[1] = new Vector3(  ToPositive(0),  0,ToPositive( 0  ) ); 
            bunkerArray[2] = new Vector3(  ToPositive(0),  0,ToPositive( 28  ) ); 
            bunkerArray[3] = new Vector3(  ToPositive(18),  0,ToPositive( 35  ) ); 
            bunkerArray[4] = new Vector3(  ToPositive(27),  0,ToPositive( 22  ) ); 
            bunkerArray[5] = new Vector3(  ToPositive(32),  0,ToPositive( 8  ) ); 
            bunkerArray[6] = new Vector3(  ToPositive(45),  0,ToNegative( 4  ) ); 
            bunkerArray[7] = new Vector3(  ToPositive(36),  0,ToNegative( 23  ) ); 
            bunkerArray[8] = new Vector3(  ToPositive(40),  0,ToPositive( 0.7f ) ); 
            bunkerArray[9] = new Vector3(  ToPositive(40),  0,ToNegative( 27  ) ); 
            bunkerArray[10] = new Vector3(  ToNegative( 1.3f ),  0,ToNegative( 35  ) ); 
            bunkerArray[11] = new Vector3( ToNegative(40),  0,ToNegative( 15  ) ); 
            bunkerArray[12] = new Vector3( ToNegative(29),  0,ToPositive( 14  ) ); 
            bunkerArray[13] = new Vector3( ToPositive(12),  0,ToPositive( 9  ) ); 
            bunkerArray[14] = new Vector3( ToPositive(5),  0,ToPositive( 5  ) ); 
            bunkerArray[15] = new Vector3( ToNegative(5),  0,ToPositive( 4 ) ); 
            bunkerArray[16] = new Vector3( ToNegative(4),  0,ToNegative( 4 ) ); 
            bunkerArray[17] = new Vector3( ToPositive(5),  0,ToNegative( 4  ) ); 
            


            
        // LavaLevel zones likewise hold x, ground height and z, and the placement methods use them
        // as spawn positions unchanged.
        zoneArray[0] = new Vector3( ToPositive(0 ),ToPositive(0),ToPositive(0 ) );

        zoneArray[1] = new Vector3( ToNegative(70 ),0.345f,ToNegative(61 ) );

        zoneArray[2] = new Vector3( ToNegative(99 ),0.591f,ToPositive(12  ) );

        zoneArray[3] = new Vector3( ToNegative(70 ),0.487f,ToPositive(79  ) );

        zoneArray[4] = new Vector3( ToPositive(10 ),0.824f,ToPositive(96  ) );

        zoneArray[5] = new Vector3( ToPositive(73 ),0.605f,ToPositive(62 ) );
        
        zoneArray[6] = new Vector3( ToPositive(93 ),0.696f,ToPositive(8 ) );

        zoneArray[7] = new Vector3( ToPositive(63 ),0.52f,ToNegative(69 ) );

        zoneArray[8] = new Vector3( ToPositive(1 ),0.588f,ToNegative(89 ) );
            
        }else if( GameManager.whichLevel == "RingLevel" ){
            
           
            // RingLevel bunker slots are world x and z at height 0; PlaceBonusBunkers raycasts
            // down from them to find the ground.
            bunkerArray[0] = new Vector3( 7.029047f,  0, -42.95584f  ); 
            bunkerArray[1] = new Vector3(  -15.14151f,  0, -53.98734f ); 
            bunkerArray[2] = new Vector3(  -12.04731f,  0, -22.96725f ); 
            bunkerArray[3] = new Vector3( 38.01883f,  0, -31.96468f ); 
            bunkerArray[4] = new Vector3( 57.00264f,  0, -24.03285f  ); 
            bunkerArray[5] = new Vector3( 45.9331f,  0, -1.899857f ); 
            bunkerArray[6] = new Vector3( 32.98977f,  0, 10.07899f ); 
            bunkerArray[7] = new Vector3( 7.096991f,  0,12.01602f );
            bunkerArray[8] = new Vector3( -18.02626f,  0,6.056199f  ); 
            bunkerArray[9] = new Vector3( 66.98912f, 0,22.01348f  ); 
            bunkerArray[10] = new Vector3( 42.94812f,  0,36.04632f  ); 
            bunkerArray[11] = new Vector3( 18.02631f,  0,36.05469f  ); 
            bunkerArray[12] = new Vector3( -15.99256f,  0,35.01587f ); 
            bunkerArray[13] = new Vector3(  -35.02417f,  0, 51.98576f ); 
            bunkerArray[14] = new Vector3(  28.92246f, 0, 60.05302f  ); 
            bunkerArray[15] = new Vector3( 1.974183f,  0, 46.03625f ); 
            bunkerArray[16] = new Vector3( 16.98902f ,  0,-11.93668f ); 
            bunkerArray[17] = new Vector3( -38.00347f ,  0, -11.88965f); 
            
            // RingLevel zones keep x and z in their first two values, which is where the placement
            // ray starts.
            zoneArray[0] = new Vector3(0,0, 0);
            
            zoneArray[1] = new Vector3( -7.042099f ,16.97581f ,0);
            
            zoneArray[2] = new Vector3( 4.029212f ,64.05389f ,0);
            
            zoneArray[3] = new Vector3( -58.44192f ,6.065593f,0  );
            
            zoneArray[4] = new Vector3( 22.03647f , 23.03455f,0 );
            
            zoneArray[5] = new Vector3( 58.98695f  ,5.98611f,0 );
            
            zoneArray[6] = new Vector3( -38.01307f  ,-34.03408f,0  );
            
            zoneArray[7] = new Vector3( 18.99279f,-25.92702f,0  );
            
            zoneArray[8] = new Vector3( 29.03038f,-57.97748f,0  );
            
        }else if(GameManager.whichLevel == "MonolithLevel"){

               // Splits the arena width into a 24 by 24 grid centred on the origin, and save moves
               // a value onto a cell centre. With a width of 240, squareSize is 10 and save is 5.
               float squareSize = ((bounds.size.x)/24);
               float save = squareSize/2 ;
                // Zones fill a 3-by-3 set of 8-cell blocks that start at cells -12, -4 and 4 on
                // each axis, and each zone takes one of the first 7 cells of its block. With width
                // 240, zone 0's x falls between -115 and -55 in steps of 10. Indices 0-2 share the
                // lowest row, 3-5 the middle row and 6-8 the top row.
                zoneArray[0] = new Vector3(  -12*squareSize + save + ( UnityEngine.Random.Range(0,7) * squareSize ) ,-12*squareSize + save + ( UnityEngine.Random.Range(0,7) * squareSize ) ,90);
                
                
                zoneArray[1] = new Vector3( -4*squareSize + save + ( UnityEngine.Random.Range(0,7)  * squareSize),-12*squareSize + save + ( UnityEngine.Random.Range(0,7)  * squareSize) ,90);
                
                
                zoneArray[2] = new Vector3( 4*squareSize + save + ( UnityEngine.Random.Range(0,7)  * squareSize) ,-12*squareSize + save + ( UnityEngine.Random.Range(0,7) * squareSize) ,90  );
                
                
                
                zoneArray[3] = new Vector3(-12*squareSize + save  + ( UnityEngine.Random.Range(0,7)  * squareSize),  -4*squareSize + save + ( UnityEngine.Random.Range(0,7)  * squareSize)  ,90);
                
                
                zoneArray[4] = new Vector3(  -4*squareSize + save    + ( UnityEngine.Random.Range(0,7)  * squareSize)  , -4*squareSize + save + ( UnityEngine.Random.Range(0,7) * squareSize) ,90);
                
                
                zoneArray[5] = new Vector3( 4*squareSize + save   + ( UnityEngine.Random.Range(0,7)  * squareSize) , -4*squareSize + save + ( UnityEngine.Random.Range(0,7)  * squareSize)  ,90);
                
                
            
                zoneArray[6] = new Vector3( -12*squareSize + save  + ( UnityEngine.Random.Range(0,7)  * squareSize)  , 4*squareSize  + save + ( UnityEngine.Random.Range(0,7)  * squareSize) ,90  );
                
                
                zoneArray[7] = new Vector3( -4*squareSize + save   + ( UnityEngine.Random.Range(0,7)  * squareSize) ,   4*squareSize  + save + ( UnityEngine.Random.Range(0,7)  * squareSize),90  );
                
                
                zoneArray[8] = new Vector3(   4*squareSize + save  + ( UnityEngine.Random.Range(0,7)  * squareSize),   4*squareSize  + save + ( UnityEngine.Random.Range(0,7)  * squareSize) ,90 );
                
                
                
       
                
                bool found = false; 
                Vector3 VectorTest;
                // Each of the 18 slots picks a cell from -12 to 9 on each axis (Range(-12,4) gives
                // -12..3, plus 0..6). It is redrawn whenever its x matches any zone's x or its z
                // matches any zone's second value, which keeps bunkers off every zone's row and
                // column.
                for(int i = 0; i < 18; i++){
                    
                    found = false;
                    while(!found){
                    
                    VectorTest = new Vector3(  UnityEngine.Random.Range(-12,4)*squareSize + save + ( UnityEngine.Random.Range(0,7)  * squareSize) ,0, UnityEngine.Random.Range(-12,4) *squareSize +  save + ( UnityEngine.Random.Range(0,7)  * squareSize) ); 
                    
                    found = true; 
                    for(int a=0; a < 9; a++){ 
                    if(VectorTest.x == ((Vector3)zoneArray[a]).x || VectorTest.z == ((Vector3)zoneArray[a]).y) {
                        
                        found = false; 
                        a = 99; //breaks for
                        }
                    }
                    // Runs after the while loop, so only a position that cleared every zone is
                    // kept.
                    bunkerArray[i] = VectorTest;
                    
                }
            }
             
            
        }else{
            
           
           
            // Default bunker slots are fixed world x and z at height 0.
            bunkerArray[0] = new Vector3(  ToNegative( 19),  0,ToPositive( 23  ) ); 
            bunkerArray[1] = new Vector3(  ToNegative( 68),  0,ToPositive( 22  ) ); 
            bunkerArray[2] = new Vector3(  ToNegative( 57),  0,ToPositive( 71  ) ); 
            bunkerArray[3] = new Vector3(  ToNegative( 89),  0,ToPositive( 94  ) ); 
            bunkerArray[4] = new Vector3(  ToNegative( 49),  0,ToPositive( 100  ) ); 
            bunkerArray[5] = new Vector3(  ToNegative( 1),  0,ToPositive( 64  ) ); 
            bunkerArray[6] = new Vector3(  ToPositive(63),  0,ToPositive( 72  ) ); 
            bunkerArray[7] = new Vector3(  ToPositive(66),  0,ToPositive( 80  ) ); 
            bunkerArray[8] = new Vector3(  ToPositive(100),  0,ToPositive( 39 ) ); 
            bunkerArray[9] = new Vector3(  ToPositive(97),  0,ToNegative( 67  ) ); 
            bunkerArray[10] = new Vector3(  ToPositive( 37),  0,ToNegative( 102  ) ); 
            bunkerArray[11] = new Vector3( ToNegative(42),  0,ToNegative( 91  ) ); 
            bunkerArray[12] = new Vector3( ToNegative( 43),  0,ToNegative( 1  ) ); 
            bunkerArray[13] = new Vector3( ToPositive( 36 ),  0,ToPositive( 101 ) ); 
            bunkerArray[14] = new Vector3( ToPositive(107),  0,ToPositive( 21  ) ); 
            bunkerArray[15] = new Vector3( ToPositive(95),  0,ToNegative( 104  ) ); 
            bunkerArray[16] = new Vector3( ToPositive( 45),  0,ToNegative( 99  ) ); 
            bunkerArray[17] = new Vector3( ToNegative(123),  0,ToNegative( 111  ) ); 
            

            // Default zones: zone 0 sits at the centre, and zones 1 to 8 sit at plus or minus
            // arenaClose, or 0, on each axis. With arenaClose 100, zone 3 is (-100, -100) and zone
            // 7 is (0, 100).
            zoneArray[0] = new Vector3(0f,0f,0 );

            zoneArray[1] = new Vector3((float)closeToTheEdgeILooseMyHead, ToNegative(closeToTheEdgeILooseMyHead),0   );

            zoneArray[2] = new Vector3(0 ,ToNegative(closeToTheEdgeILooseMyHead),0 );

            zoneArray[3] = new Vector3(ToNegative(closeToTheEdgeILooseMyHead) ,ToNegative(closeToTheEdgeILooseMyHead),0 );

            zoneArray[4] = new Vector3((float)closeToTheEdgeILooseMyHead ,0,0 );

            zoneArray[5] = new Vector3(ToNegative(closeToTheEdgeILooseMyHead),0 ,0 );
            
            zoneArray[6] = new Vector3((float)closeToTheEdgeILooseMyHead ,(float)closeToTheEdgeILooseMyHead,0 );

            zoneArray[7] = new Vector3(0 ,(float)closeToTheEdgeILooseMyHead,0 );

            zoneArray[8] = new Vector3(ToNegative(closeToTheEdgeILooseMyHead),(float)closeToTheEdgeILooseMyHead,0 );
        
                
               
        }
        
        
    }
    
    
    
    
    
    
    
    
    
    /// <summary>
    /// Spawns one CPU turret for zone index zone and names it after id; offset true allows a random
    /// 0 to 14 shift of the ray start. SnowLevel and LavaLevel spawn at the zone vector. Other
    /// levels raycast down from height 150 and, outside MonolithLevel and RingLevel, flatten the
    /// mesh under the hit before spawning on it. Last it sets the turret's CPUTurretAI hunt time
    /// and target mode.
    /// </summary>
    public void RandomTowerPlacement( object zone,  object id, object offset) {
        
        
        cpuPrefab = ReturnEnemy();
        
        RaycastHit hit = new RaycastHit ();
        
        Transform newTower =null ;
        
        int offsetOffset = 0 ;  
        
        
        
        int thisIsTheHeightLol = 150 ;
        
        
       
        
        if( Convert.ToBoolean(offset) ){
                offsetOffset = UnityEngine.Random.Range ( 0, 15 );
        }else offsetOffset = 0;
       
        //It is very important to make sure the square thats being created is CENTERED on which Zone we are at creation time, 
        //So that we don't run into a segment of the mesh which isn't their.
        int randomlyDescide = UnityEngine.Random.Range( 1,10 ) ;
        
        
        Vector3 zoneVector = (Vector3)zoneArray[(int)zone];
        
        
        // Stays at the origin for any zone index the active switch has no case for.
        Vector3 positionRay = new Vector3(0,0,0);
        
        if( offsetZeroZones ){
            
            // Zones whose second value is 0 (zones 0, 4 and 5 in the default layout) shift only
            // along z, by plus or minus offsetVal, and ignore offsetOffset.
            if(zoneVector.y == 0 ){
                
                if(randomlyDescide > 5){
                    
                    positionRay = new Vector3( zoneVector.x,thisIsTheHeightLol, zoneVector.y + Convert.ToSingle(offsetVal) );
                }else 
                    
                    positionRay = new Vector3( zoneVector.x,thisIsTheHeightLol, zoneVector.y - Convert.ToSingle(offsetVal) );
                
            }else{
                
                // Has cases only for zones 1-3 and 6-8; in the default layout, zones 0, 4 and 5
                // are caught by the y-zero branch above.
                switch((int)zone ){
        
                    case 1:
                
                        positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                        break;
                
                    case 2: 
                            
                         if(randomlyDescide > 5){
                            positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                         }else 
                         
                          positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                         
                    
                        break;
                
                    case 3:
                            
                         if(randomlyDescide > 5){
                            positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                         }else 
                         
                          positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                         
                        break;
                
                     
                    case 6:
                        
                        
                        
                        if(randomlyDescide > 5){
                            positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                         }else 
                         
                          positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                            
                        break;
                
                    case 7:
                   

                        if(randomlyDescide > 5){
                            positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                         }else 
                         
                          positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                         
                        break;
                
                    case 8:
                        
                        if(randomlyDescide > 5){
                            positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                         }else 
                         
                          positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                         
                        break; 
                
      
                }
                
            }
            
        }else{
            
        // On the default layout every y shift points toward the centre: zones 1-3 sit at
        // -arenaClose and gain offsetOffset, while zones 6-8 sit at +arenaClose and lose it. Zones
        // 0, 4 and 5 move diagonally, both axes up or both down. For zone 2 at (0, -100), with
        // offsetOffset 10 and a draw of 7, the ray starts at (10, 150, -90).
        switch((int)zone ){
            
            case 1:
                
                positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
            break;
                
            case 2: 
                
                 if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                 
            
            break;
                
            case 3:
                
                 if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                 
            break;
                
             
            case 6:
                
                
                
                if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                    
            break;
                
            case 7:
           

                if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                 
            break;
                
            case 8:
                
                if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                 
            break; 
                
            case 4:
                
                
                
                if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                 
            break;
                
            case 0:
                
                
                
                 if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
            break;
                
            case 5:
           
                
                if(randomlyDescide > 5){
                    positionRay = new Vector3(  zoneVector.x + offsetOffset  ,thisIsTheHeightLol, zoneVector.y + offsetOffset ); 
                 }else 
                 
                  positionRay = new Vector3(  zoneVector.x - offsetOffset  ,thisIsTheHeightLol, zoneVector.y - offsetOffset ); 
                 
            break;
                
      
        }
        
        }
        
       
        MeshFilter targetMesh = null;
        Vector3 localSpaceHit = Vector3.zero;
        
       
        // SnowLevel and LavaLevel spawn at the raw zone vector, with no raycast and no
        // deformation, and leave rPosition as it was.
        if(GameManager.whichLevel == "SnowLevel" ||  GameManager.whichLevel == "LavaLevel"){
            newTower =  Instantiate(cpuPrefab,  zoneVector, Quaternion.identity) as Transform;
        }else{
        
        
       
        
        
       
         // The ray is 250 units long. A hit gives the ground point in rPosition and, in the hit
         // mesh's local space, the point to deform around.
         if(Physics.Raycast( positionRay, Vector3.down,  out hit,250) ){
            
            
             targetMesh = (hit.collider.GetComponent("MeshFilter") )as MeshFilter;
            
            
            rPosition = new Vector3(hit.point.x,hit.point.y, hit.point.z );
           
            localSpaceHit = targetMesh.transform.InverseTransformPoint(hit.point);

                      
            
         }
         
         // Deformation needs the raycast to have hit a collider carrying a MeshFilter, because
         // targetMesh is used without a check. The turret then stands at the raised height
         // rPulledPosition.y, scaled by turretOffset.
         if(GameManager.whichLevel != "MonolithLevel" && GameManager.whichLevel != "RingLevel" ){
                
                DeformMesh(targetMesh.mesh, localSpaceHit, pull , radius );
                
                newTower =  Instantiate(cpuPrefab, new Vector3(rPosition.x , rPulledPosition.y * turretOffset, rPosition.z) , Quaternion.identity) as Transform;
         }else newTower =  Instantiate(cpuPrefab, new Vector3(rPosition.x , rPosition.y * turretOffset, rPosition.z) , Quaternion.identity) as Transform;
        
        
       
        }
       
        
        // Names run cpuTurret1, cpuTurret2 and so on, by id.
        newTower.name = ("cpuTurret" + id  );
        
        // The prefab must carry a CPUTurretAI, since the calls below use it without a check.
        CPUTurretAI grabbedChildObjectTurretAI = newTower.GetComponent(typeof(CPUTurretAI)) as CPUTurretAI;
      
       
        grabbedChildObjectTurretAI.StoreHuntTime(GameManager.cpuWaitTime);
        
        // GameManager.selectPlayer passes a pending player target on to the next turret. With
        // howManyEscapes at 10, every turret aims at the player: turret 1 sets the flag, turret 2
        // consumes it, and turret 3 sets it again. Otherwise only a flag already set sends the
        // first turret to the player, and the rest get an empty mode.
        if( GameManager.selectPlayer ){
            grabbedChildObjectTurretAI.SetTargetSelectState("player"); 
            GameManager.selectPlayer  = false; 
        }else 
            
         if( GameManager.howManyEscapes == 10 ){
            grabbedChildObjectTurretAI.SetTargetSelectState("player"); 
            GameManager.selectPlayer  = true; 
        }else grabbedChildObjectTurretAI.SetTargetSelectState(""); 
        
           
        
    } 
    /// <summary>
    /// Spawns the player's turret on zone index zone, facing the arena centre. It uses the same
    /// ground search as RandomTowerPlacement with a 200-unit ray, but shifts the ray start only
    /// when offsetZeroZones is on and the zone's second value is 0.
    /// </summary>
    public void RandomPlayerPlacement(object zone) {
       
        
        RaycastHit hit = new RaycastHit ();
        
        
       
        
        Transform newTower =null ;
        
        int randomlyDescide = UnityEngine.Random.Range( 1,10 ) ;
        
        int thisIsTheHeightLol = 150 ;//Added because in Monolith Level the depth was inccorect because of a Very odd discrepency between the Spawn Position and the parent mesh y-position 
           
        // Null unless GameManager.sel_turret is 1 to 4.
        Transform GrabplayerPrefab = GrabPlayerPrefab();
     
        Vector3 zoneVector = (Vector3)zoneArray[(int)zone];
        Vector3 positionRay;

        
        //It is very important to make sure the square thats being created is CENTERED on which Zone we are at creation time, 
        //So that we don't run into a segment of the mesh which isn't their.
        if( offsetZeroZones ){
            
            
            // Only y-zero zones get the offsetVal shift along z; the sign is plus for a draw of 6
            // to 9.
            if(zoneVector.y == 0 ){
                
                if(randomlyDescide > 5){
                    
                    positionRay = new Vector3( zoneVector.x,thisIsTheHeightLol, zoneVector.y + Convert.ToSingle(offsetVal) );
                }else 
                    
                    positionRay = new Vector3( zoneVector.x,thisIsTheHeightLol, zoneVector.y - Convert.ToSingle(offsetVal) );
                
           }else 
             positionRay = new Vector3( zoneVector.x,thisIsTheHeightLol, zoneVector.y);
                
        }else  positionRay = new Vector3( zoneVector.x,thisIsTheHeightLol, zoneVector.y);
        
        MeshFilter targetMesh = null;
        Vector3 localSpaceHit = Vector3.zero;
       
       
         if(GameManager.whichLevel == "SnowLevel" || GameManager.whichLevel == "LavaLevel"){
         
                 newTower = Instantiate(GrabplayerPrefab, zoneVector, Quaternion.identity) as Transform;
         }else{
         
        
        
          
             if(Physics.Raycast( positionRay, Vector3.down,  out hit,200) ){
                
                
                 targetMesh = (hit.collider.GetComponent("MeshFilter") )as MeshFilter;
                
                
                 rPosition = new Vector3(hit.point.x,hit.point.y, hit.point.z );
                
                 localSpaceHit = targetMesh.transform.InverseTransformPoint(hit.point);
    
                          
                
             }
             
             // As with turrets, deformation needs a hit on a collider with a MeshFilter, and the
             // spawn height is the raised vertex height times turretOffset.
             if(GameManager.whichLevel != "MonolithLevel" && GameManager.whichLevel != "RingLevel" ){
                    DeformMesh(targetMesh.mesh, localSpaceHit, pull , radius );
             
                
                    newTower = Instantiate(GrabplayerPrefab, new Vector3(rPosition.x , rPulledPosition.y * turretOffset, rPosition.z), Quaternion.identity) as Transform;
             }else newTower = Instantiate(GrabplayerPrefab, new Vector3(rPosition.x , rPosition.y * turretOffset, rPosition.z), Quaternion.identity) as Transform;
             
             
            
        }
         // The target point is the centre at the player's own height, so it turns only around the
         // vertical axis.
         newTower.transform.LookAt ( new Vector3( 0 , newTower.transform.position.y , 0 ));
        
         newTower.name = "Player" ;
        
        
    } 
    
    
    /// <summary>
    /// Places num bunkers of kind bunker ("health", "nuke", "shield" or "bonus") on free slots,
    /// finding the ground by raycasting 150 units down from 100 above each slot. Each bunker raises
    /// the matching GameManager counter. Slots stay taken for the rest of the round, so the total
    /// asked for across all calls must stay within the 18 slots.
    /// </summary>
    public void PlaceBonusBunkers(object bunker  , object num){
        int whichChosen = 0 ;
        Vector3 placePosition = new Vector3( 0,0,0 );
        int arrVal =  bunkerArray.length;
        
        RaycastHit hit = new RaycastHit ();
        
        UnityEngine.Object setType = null  ; 
        
        
        
        for(int i = 0; i < Convert.ToInt32(num); i=i+1 ){
           
            
            // Range(0, 18) can pick any slot index from 0 to 17.
            whichChosen = UnityEngine.Random.Range ( 0,  arrVal  );
            
            bool positionInUse = false; 
            
            // Redraws until a slot still marked 11 comes up, then marks it with i and takes its
            // position.
            while(!positionInUse){
                if( (int)bunkerPosition[whichChosen] != 11 ){ 
                    
                        whichChosen = UnityEngine.Random.Range ( 0 , arrVal  );
                    
                }else
                { 
                    bunkerPosition[whichChosen]   = i; 
                    placePosition = (Vector3)bunkerArray[whichChosen]; 
                    positionInUse = true; 
                }
            }

            // A miss leaves rPosition at its previous value, so the bunker spawns wherever the
            // last placement ended.
            if(Physics.Raycast( new Vector3( placePosition.x,placePosition.y + 100,placePosition.z ), Vector3.down,  out hit,150) ){
                    rPosition = new Vector3(hit.point.x,hit.point.y + randomBunkerYOffset, hit.point.z );
                     
                }
            
            
                
            
            // A kind it does not recognise gives a null prefab.
            Transform GrabPrefab = GrabBunkerPrefab( bunker );
              
                
            
           // Instantiate returns an Object here, so only the name is set through it.
           setType = Instantiate(GrabPrefab, rPosition, Quaternion.identity);

           //Set its Name accordingly ( Just to keep everything tidy in my hierarchy )
           (setType).name= bunker + "Bunker" +(i).ToString(); 

           // object.Equals compares the boxed string by value. Any kind other than health, nuke or
           // shield is counted as a bonus bunker.
           if( Equals(bunker, "health") ){
             GameManager.healthBunkerCount ++;

           }else if( Equals(bunker, "nuke")){
             GameManager.nukeBunkerCount ++;
          
           }else  if( Equals(bunker, "shield")){
                GameManager.shieldBunkerCount ++;
                

           }else{
                GameManager.bonusBunkerCount ++; 
                
           }
            
       
        
        
        }

    }
   
    
    /// <summary>
    /// Raises every vertex within inRadius of position to height rPosition.y + pull, leaving its x
    /// and z, which turns the ground under a spawn into a flat plateau. Distances are compared
    /// squared so vertices outside skip the square root. The new vertices replace the mesh's,
    /// normals and bounds are recalculated, and the mesh becomes this object's MeshCollider
    /// sharedMesh so later raycasts hit the changed surface.
    /// </summary>
    public void DeformMesh(Mesh mesh, Vector3 position, float power, float inRadius) {
        Vector3[] vertices = mesh.vertices;
        Vector3[] normals = mesh.normals;
        var sqrRadius = inRadius*inRadius;
      
   
        // Sums falloff-weighted normals of the vertices inside the radius, then scales the sum to
        // unit length.
        Vector3 average = Vector3.zero;
        for (int i = 0; i < vertices.Length; i++) {
            var sqrMagnitude = (vertices[i] - position).sqrMagnitude;
            if (sqrMagnitude > sqrRadius)
                continue;
            var distance = Mathf.Sqrt( sqrMagnitude );
            
            var falloff = niceFalloff( distance , inRadius );
            average += falloff*normals[i];
      }
        average = average.normalized;

        for (int i = 0; i < vertices.Length; i++) {
            var sqrMagnitude = (vertices[i] - position).sqrMagnitude;
            if (sqrMagnitude > sqrRadius)
                continue;
            var distance = Mathf.Sqrt( sqrMagnitude );
            var falloff = niceFalloff( distance , inRadius );
            // Only y changes; rPulledPosition ends up as the last moved vertex in array order.
            vertices[i] = new Vector3(vertices[i].x, rPosition.y + pull, vertices[i].z);
            rPulledPosition = vertices[i]; 
        }
        
        // mesh.vertices hands out a copy, so assigning the array back is what applies the change.
        mesh.vertices = vertices;

        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        (GetComponent(typeof(MeshCollider)) as MeshCollider).sharedMesh = mesh;
      
    }

    /// <summary>
    /// Returns a boxed int from val/2 up to val-1: 10 gives 5..9 and 7 gives 3..6, and 0 gives 0
    /// because Range returns min when both bounds match.
    /// </summary>
    public object GetMeAnOffsetValue(object val ) {
        
        val = UnityEngine.Random.Range ( Convert.ToInt32(val)/2, Convert.ToInt32(val) );
        return val;
    }
    
    
    
    //Select the Correct Players prefab based on Selected Turret Prefab
    public Transform GrabPlayerPrefab() {
         int sT = GameManager.sel_turret;
         Transform chosenPrev = null;
         switch(sT) {
            
             case 1 :  chosenPrev = playerPrefab1;break;
         
             case 2 : chosenPrev = playerPrefab2; break;  
         
             case 3 :  chosenPrev = playerPrefab3;break;
         
             case 4 : chosenPrev = playerPrefab4 ;break;
         
             default:
         
             break;
         } 
         
        return chosenPrev ;
     }
    
    
    //Select Correct Bonus Bunker Prefab based on what is being placed. 
    public Transform GrabBunkerPrefab(object which) {
        
          // Stays null for any kind not listed.
          Transform checkWhere = null; 
        
          if(Equals(which, "health")){
              
               checkWhere = bunkerHealth;
               
          }else if(Equals(which, "nuke")){
              
                checkWhere = bunkerNuke;
            
          }else if(Equals(which, "bonus")){
              
                checkWhere = bunkerBonus;
               
          } else if(Equals(which, "shield")){
              
                checkWhere = shieldBonus;
               
          }
          
           return checkWhere;
      }
    
    
    
    
    
  
   // Select the enemy Prefab 
  public Transform ReturnEnemy() {
      
	  // Range(1,5) yields 1 to 4 with equal chance, so this draw never reaches the default case.
	  int randomSelection = UnityEngine.Random.Range (1, 5);
      

       switch(randomSelection) {
       	case 1 : return  cpuPrefab1;
        
       	case 2 : return cpuPrefab2;
        
       	case 3 : return cpuPrefab3 ;
        
       	
	   
        case 4: 
                return cpuPrefab4;
        
            
        default: 
                 return cpuPrefab2;
        
      }
      
      
      
      
  }
  
   /// <summary>
   /// Both helpers accept boxed numbers. ToPositive returns the absolute value and ToNegative its
   /// negation, so ToNegative(8) and ToNegative(-8) both give -8.
   /// </summary>
   public float ToPositive(object number){
       return Mathf.Abs ( Convert.ToSingle(number) );  
    }
    public float ToNegative(object number){
       return Mathf.Abs ( Convert.ToSingle(number) )* -1 ;  
    }
  
}
