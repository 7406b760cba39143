/*
 * Handles the player's pickups and timed powers. Touching an Item-tagged trigger removes it and,
 * based on its name, enables the fire power, enables immunity, or adds a coin. Each power switches
 * on its HUD image and animator flag, and Update turns it off limitTime seconds later. While fire
 * is active, Fire1 launches a PowerFire projectile. PlaySoundSFX plays the clips loaded in Start:
 * 0 is the coin, 1 the enemy death and 2 the skill.
 */
using UnityEngine;
using UnityEngine.UI;
using RALLEVIO.MakerGame.GameInput;
using RALLEVIO.MakerGame.Behaviours.Views;
using RALLEVIO.MakerGame.Core;

public class PlayerControllerPower : BaseBehaviour
{
	private float limitTime = 30f;

	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Injected dependency: input controller
	/// Auxilia na identificação do sentido do player a partir da leitrua de inputs.
	/// </summary>		
	[Inject]
	public IInputController inputController;

	public GameObject go_powerFire;
	private bool powerEnable;
	public bool immunityEnable;
	private float timePowerEnds;
	private float timeImmmunityEnds;
	private Animator anim;
	private int countCoins = 0;

	public Image img_PowerImmunityHUD;
	public Image img_PowerFireHUD;
	public Text txt_Coin;
	private AudioSource audioSource;
	private AudioClip[] audioClips = new AudioClip[3];

	// Use this for initialization
	protected override void Start()
	{
		base.Start();

		anim = GetComponent<Animator>();
		audioSource = GetComponent<AudioSource>();

		audioClips[0] = (AudioClip)Resources.Load("Audio/SFX/Coin");
		audioClips[1] = (AudioClip)Resources.Load("Audio/SFX/EnemyDead");
		audioClips[2] = (AudioClip)Resources.Load("Audio/SFX/Skill");

	}

	// Update is called once per frame
	private void Update()
	{
		if (Input.GetButtonDown("Fire1") && powerEnable)
		{
			Vector2 pos = transform.position;
			// The projectile spawns offset on x by inputController.ScaleDirection and is sent the
			// same way.
			pos.x += inputController.ScaleDirection;

			var go = Instantiate(go_powerFire, pos, Quaternion.identity);
			go.GetComponent<PowerFire>().direction = new Vector2(inputController.ScaleDirection, 0);
			PlaySoundSFX(2);
		}

		// Expiry example: a power picked up at Time.time 12 ends on the first frame after 42.
		if (powerEnable && Time.time > timePowerEnds)
		{
			powerEnable = false;
			this.img_PowerFireHUD.enabled = powerEnable;
			anim.SetBool("powerFire", powerEnable);
			timePowerEnds = 0;
		}

		if (immunityEnable && Time.time > timeImmmunityEnds)
		{
			immunityEnable = false;
			this.img_PowerImmunityHUD.enabled = immunityEnable;
			anim.SetBool("imune", immunityEnable);
			timeImmmunityEnds = 0;
		}
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.CompareTag("Item"))
		{
			// Picking up a power again restarts its 30 second timer; it does not add time to it.
			if (collision.transform.name == "11")
			{
				powerEnable = true;
				this.img_PowerFireHUD.enabled = powerEnable;
				anim.SetBool("powerFire", powerEnable);
				timePowerEnds = Time.time + limitTime;
				PlaySoundSFX(2);

			}
			else if (collision.transform.name == "12")
			{
				immunityEnable = true;
				this.img_PowerImmunityHUD.enabled = immunityEnable;
				anim.SetBool("imune", immunityEnable);
				timeImmmunityEnds = Time.time + limitTime;
				PlaySoundSFX(2);

			}
			else if (collision.transform.name == "10" || collision.transform.name == "110" || collision.transform.name == "210")
			{
				countCoins++;
				txt_Coin.text = countCoins.ToString();
				PlaySoundSFX(0);

			}
			// Every Item-tagged trigger is destroyed, including names that match none of the
			// cases.
			Destroy(collision.gameObject);
		}
	}

	public void PlaySoundSFX(int idClip)
	{
		audioSource.clip = audioClips[idClip];
		// The coin clip plays at 0.1 volume and all others at full volume. Because one AudioSource
		// is reused, a new sound cuts off the previous one.
		audioSource.volume = idClip == 0 ? 0.1f : 1f;
		audioSource.Play();
	}
}
