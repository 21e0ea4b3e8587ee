/*
 * Sequences the enemy helicopter by toggling scripts from static flags. Once isHeliInitialized is
 * set, it enables the arriving EnemyHeli after 2 seconds. EnemyHeli's own timers then raise flags
 * at 5, 11 and 15 seconds. On every unpaused frame this class reads those flags to activate the
 * soldier spawner, enable the four heli soldiers and swap arrival for departure.
 */
using UnityEngine;

public class EnemyHeliInvoke : MonoBehaviour {
    private int killsToInvokeHeli;
	public EnemyHeli ArrivingScript;
    public EnemyHeliReturn DepartingScript;
    private bool isHeliInvoked;
    public HeliEnemySoldierAI heliSittingEnemyScriptOn;
    public HeliEnemySoldierAI heliStandingEnemy1ScriptOn;
    public HeliEnemySoldierAI heliStandingEnemy2ScriptOn;
    public HeliEnemySoldierAI heliStandingEnemy3ScriptOn;
	public HeliEnemySoldiersInstantiate heliEnemySoldierInstantiation;
	public AudioClip enemyHeliAudio;
	
	[HideInInspector]
	public static bool isHeliInitialized;
	public static bool shouldInstantiateHeliEnemy = false;

    void Start()
    {
        isHeliInvoked = false;
		// Statics keep their values across scene loads, so this reset stops a leftover true from
		// starting the helicopter at once.
		isHeliInitialized = false;
    }

    void Update()
    {
		if(Time.timeScale >= 1f)
		{
	        killsToInvokeHeli = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().GetKills();
	        // HeliflyToArrive is queued once; the scripts are checked on every unpaused frame.
	        if ((!isHeliInvoked) && (isHeliInitialized))
	        {
	            isHeliInvoked = true;
	            Invoke("HeliflyToArrive", 2.0f);
	        }
	        if (isHeliInitialized)
	        {
				InitializeScripts();
	        }
		}
    }
	

    void InitializeScripts()
    {
        // Departure disables EnemyHeli, which ends its approach, and enables EnemyHeliReturn.
        if (EnemyHeliReturn.heliDepart)
        {
            ArrivingScript.enabled = false;
            DepartingScript.enabled = true;
        }
        if (EnemyHeli.heliEnemiesJumpOut)
        {
            heliSittingEnemyScriptOn.enabled = true;
            heliStandingEnemy2ScriptOn.enabled = true;
            heliStandingEnemy1ScriptOn.enabled = true;
            heliStandingEnemy3ScriptOn.enabled = true;
        }
		
		if(shouldInstantiateHeliEnemy)
		{
		   heliEnemySoldierInstantiation.gameObject.SetActive(true);
		   heliEnemySoldierInstantiation.enabled = true;
		}
    }

    void HeliflyToArrive()
    {
        ArrivingScript.enabled = true;
    }
}
