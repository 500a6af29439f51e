/*
 * Runs a tap-to-shoot gun. A mouse press that misses every UI collider moves a crosshair, and
 * while the game runs and ammo remains, it casts a ray through that crosshair. The ray damages,
 * collects or triggers what it reaches, nearest first, until a stopping object or spent
 * penetration ends the shot. Ammo is drawn as icons under danjia and kept in bulletui by bullet
 * index; a shot removes one and the reload chain adds them back one at a time. Three timed
 * power-ups in playerstate start from shot pickups and count down in Update. getGunData sets the
 * ammo size before changegun or UpgradeBulletUI rebuild bulletui.
 */
using UnityEngine;
using System.Collections;

public class gunfire : MonoBehaviour {
	public AudioClip[] gfiresound;
	public AudioClip[] reloadsound;
	public AudioClip hitWithoutbullet;
	public AudioClip hitWudi;
	public AudioClip hitDoublescore;
	public ParticleSystem hitwithoutbulletParticle;
	public ParticleSystem hitChickenParticle;
	public GameObject firecross;
	public GameObject onebullet_1;
	public GameObject onebullet_2;
	public GameObject danjia;
	public GameObject[] bulletui;
	public int damage;
	public float reloadtime;
	public Camera weaponCam;
	
	public GameObject particle_concrete;
	public GameObject player;
	/// <summary>
	/// Penetration budget for one shot; each penetrable object hit spends its own penetrateValue
	/// from it.
	/// </summary>
	public int penetrateVal;
	
	/// <summary>
	/// Set by reloadForButton and cleared by fire, so a shot fired during reload stops the reload
	/// chain at its next step.
	/// </summary>
	public bool isloading;
	public Vector2 fcross;
	public GameObject spark;
	public float sparkAppearTime = 0.3f;
	 
	public UISprite fireWhite;
	 
	public GameObject shield;
	public GameObject noBullet_1;
	public GameObject noBullet_2;
	
	public GameObject secondClip;
	public UISprite bing;
	public UISprite huo;
	public UISprite jian;
	public AudioSource justforsnow;
	public AudioClip[] snowforbing; 
	
	public int ammopercent;
	public int doublescorepercent;
	public int shieldpercent;
	public int bombpercent;
	public int medicinepercent;
	public int moneypercent;
	/// <summary>
	/// Cumulative thresholds filled by defineInboxpercents and compared against a 1 to 100 roll
	/// when a box is shot.
	/// </summary>
	private int ammop;
	private int doublep;
	private int shieldp;
	private int bombp;
	private int medicinep;
	private int moneyp;
	/// <summary>
	/// One shared payload for every ApplyDamage message: [0] damage, [1] true, [2] hit point. It is
	/// overwritten before each send.
	/// </summary>
	private object[] Arr = new object[3];
	// Use this for initialization
	void Start () {
		spark.gameObject.SetActive(false);
		fireWhite.gameObject.SetActive(false);
		
		defineInboxpercents();
	}
	
	//从数据中心查询人物属性
	public void getGunData(){
		//重装时间
		int reloadTimeLevel = PlayerPrefs.GetInt("reloadtime",0);
		//弹夹容量
		int maxBulletLevel = PlayerPrefs.GetInt("maxbullet",0);
		
		// The saved upgrade levels, 0 when unset, index LevelManager tables. So each saved level
		// must be a valid index there.
		reloadtime = LevelManager.self.reloadTimeLevel[reloadTimeLevel];
		playerstate.ammo = LevelManager.self.maxBulletLevel[maxBulletLevel];
		// Icons past the sixth go in a second row, so the second clip graphic is shown only when
		// capacity exceeds six.
		if(playerstate.ammo > 6)
		{
			secondClip.SetActive(true);
		}
		else
		{
			secondClip.SetActive(false);
		}
	}
	//升级bulletui
	public void  UpgradeBulletUI(){
		getGunData();
		
		
		// Sized to full capacity because addOneBullet stores each icon at its bullet index;
		// ammoleft is kept, unlike in changegun.
		bulletui = new GameObject[playerstate.ammo];
		
		bullet();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			// Maps the mouse to an 800 by 480 UI space centred on the screen. On a 1600 by 960
			// screen, a press at (1200, 480) gives (200, 0).
			firecross.transform.localPosition = new Vector2((Input.mousePosition.x - Screen.width / 2) * (800f / Screen.width), (Input.mousePosition.y - Screen.height / 2) * (480f / Screen.height));
			if(UICamera.lastHit.collider == null)
			{
				fire();
			}
		}
		if(playerstate.canAlwaysFire > 0f)
		{
			playerstate.canAlwaysFire -= Time.deltaTime;
			// Ring scroll speed is 20/(t+1), so it rises as the timer runs out: 2 at 9 seconds
			// left, 20 at zero.
			huo.transform.FindChild("ring").GetComponent<NcUvAnimation>().m_fScrollSpeedX = 20f / (playerstate.canAlwaysFire + 1f);
			if(playerstate.canAlwaysFire < 1)
			{
				
			}
		}
		else
		{
			huo.gameObject.SetActive(false);	
		}
		
		if(playerstate.doubleScore > 0f)
		{
			playerstate.doubleScore -= Time.deltaTime;
			jian.transform.FindChild("ring").GetComponent<NcUvAnimation>().m_fScrollSpeedX = 20f / (playerstate.doubleScore + 1f);
			if(playerstate.doubleScore < 1)
			{
				
			}
		}
		else
		{
			jian.gameObject.SetActive(false);
		}
		
		if(playerstate.withoutHurtedShield > 0f)
		{
			playerstate.withoutHurtedShield -= Time.deltaTime;
			bing.transform.FindChild("ring").GetComponent<NcUvAnimation>().m_fScrollSpeedX = 20f / (playerstate.withoutHurtedShield + 1f);
			if(playerstate.withoutHurtedShield < 1f)
			{
				// In the last second the snow sound stops looping and ends after its current clip.
				justforsnow.loop = false;
			}
		}
		else
		{
			bing.gameObject.SetActive(false);
			shield.SetActive(false);
		}
		
		
	}
	private void sparkhide()
	{
		spark.gameObject.SetActive(false);
	}
	private void firewhitehide()
	{
		fireWhite.gameObject.SetActive(false);
	}
	private void sparkappear()
	{
		spark.gameObject.SetActive(true);
		fireWhite.gameObject.SetActive(true);
		
		Invoke("sparkhide",sparkAppearTime);
		// The white flash hides after a quarter of the spark time, 0.075 seconds with the default
		// 0.3.
		Invoke("firewhitehide",sparkAppearTime * 0.25f);
	}
	
	private void fire()
	{
		if(GameManager.State == GameState.Run && GameManager.isplaying){
			if(playerstate.ammoleft > 0)
			{
				isloading = false;
				// Inverts the Update mapping to get screen pixels for the ray: on a 1600-wide
				// screen, x 200 becomes 200*2+800 = 1200.
				fcross = new Vector2(firecross.transform.localPosition.x * (Screen.width / 800f) + Screen.width / 2, firecross.transform.localPosition.y * (Screen.height / 480f) + Screen.height / 2);
				FireOneBullet(fcross);
				
				// Picks the fire sound by power-up: none active uses 0; canAlwaysFire strictly
				// above both others uses 1; then shield above doubleScore uses 2; otherwise 3. For
				// example, canAlwaysFire 5, shield 5 and doubleScore 0 gives 2.
				if(playerstate.canAlwaysFire <= 0 && playerstate.withoutHurtedShield <= 0 && playerstate.doubleScore <= 0)
				{
					audio.PlayOneShot(gfiresound[0], 1f);
				}else if(playerstate.canAlwaysFire > playerstate.withoutHurtedShield && playerstate.canAlwaysFire > playerstate.doubleScore)
				{
					audio.PlayOneShot(gfiresound[1], 1f);
				}else if(playerstate.withoutHurtedShield > playerstate.doubleScore)
				{
					audio.PlayOneShot(gfiresound[2], 1f);
				}else{
					audio.PlayOneShot(gfiresound[3], 1f);
				}
				
				// While canAlwaysFire runs, shots use no ammo. Otherwise the icon at the new
				// ammoleft index is the one removed, matching how icons were added.
				if(playerstate.canAlwaysFire <= 0)
				{
					playerstate.ammoleft --;
					Destroy(bulletui[playerstate.ammoleft]);
				}
				if(playerstate.ammoleft <= 0)
				{
					noBullet_1.SetActive(true);
				}
				sparkappear();
			}else
			{
				noBullet_2.SetActive(true);
			}
		}
	}
	
	//装子弹
	public void reloadForButton()
	{
		if(isloading){
			return;
		}
		noBullet_1.SetActive(false);
		noBullet_2.SetActive(false);
		isloading = true;
		// A chain left over from an earlier reload stops, so that only one chain adds bullets.
		CancelInvoke("PlayReload");
		StopCoroutine("reload");
		Invoke("PlayReload",reloadtime);
		Input.GetMouseButton(0);
	}
	
	private void PlayReload(){
		StartCoroutine("reload");
	}

	/// <summary>
	/// Adds one bullet, waits reloadtime, and restarts itself by name so StopCoroutine("reload")
	/// can end the chain. It stops when the clip is full or isloading is cleared. The reload sound
	/// is picked by current ammoleft, so reloadsound needs an entry for each index below ammo.
	/// </summary>
	public IEnumerator reload() {
		if(GameManager.State == GameState.Run){
			if(playerstate.ammoleft < playerstate.ammo && isloading)
			{
				audio.clip = reloadsound[playerstate.ammoleft];
				audio.volume = 1f;
				audio.Play();
				addOneBullet(playerstate.ammoleft);
				playerstate.ammoleft ++ ;
				yield return new WaitForSeconds(reloadtime);
				StartCoroutine("reload");
			}
			else
			{
				StopCoroutine("reload");
			}
		}
		else
		{
			// While the game is not running, the reload waits a frame at a time, and goes on when
			// the game runs again.
			yield return null;
			StartCoroutine("reload");
		}
	}
	
	
	//礼包判断开始
	public void defineInboxpercents(){
		isGift();
		// Running totals make each share a band of the roll. With shares 10, 10, 10, 20, 10 and 20
		// the bounds are 10, 20, 30, 50, 60, 80, so a roll of 45 gives bomb and 90 gives nothing.
		ammop = ammopercent;
		doublep = ammop + doublescorepercent;
		shieldp = doublep + shieldpercent;
		bombp = shieldp + bombpercent;
		medicinep = bombp + medicinepercent;
		moneyp = medicinep + moneypercent;
	}
	/// <summary>
	/// Changes the public share fields themselves, so each call to defineInboxpercents applies
	/// these changes again.
	/// </summary>
	private void isGift(){
		if(PlayerPrefs.GetInt("isBombp",0) == 1)
		{
			// With bombpercent clamped to 0, the bomb bound equals the shield bound and bomb can
			// no longer be rolled.
			bombpercent -= 20;
			if(bombpercent < 0)
			{
				bombpercent = 0;
			}
		}
		
		if(PlayerPrefs.GetInt("isLostsMoney",0) == 1)
		{
			moneypercent += 20;
		}
	}
	//礼包判断结束
	
	
	
	//子弹发射控制
	private void FireOneBullet(Vector2 fc)
	{
		bool allPenetrated = true;
		int curpenetrationNum = penetrateVal;
		
		int layer1 = 256*4;
		int layer2 = 256*8;
		int layer3 = 16384;
		// Each value is a single bit, so the sum limits the ray to exactly three layers: 10, 11
		// and 14.
		int raylayer = layer1 + layer2 + layer3;
		
		Ray ray = weaponCam.ScreenPointToRay(fc);
		RaycastHit[] hits = Physics.RaycastAll(ray, 100f, raylayer);
		
		
		//根据碰撞点的远近距离调整碰撞序列
		System.Array.Sort(hits,Comparison);
		//无碰撞则跳出
		if(hits.Length == 0)
		{
			return;
		}
		
		for (int i = 0; i < hits.Length; i++) {
			BulletPenetration hitPenetration = hits[i].transform.GetComponent<BulletPenetration>();
			// Once penetration fails, later hits are skipped, but the hit that failed is still
			// handled below. With penetrateVal 5, a first object of value 3 leaves 2; a second of
			// value 4 stops the shot after it is handled.
			if(allPenetrated)
			{
				if(hitPenetration == null)
				{
					allPenetrated = false;
				}else if(curpenetrationNum < hitPenetration.penetrateValue)
				{
					allPenetrated = false;
				}else
				{
					curpenetrationNum -= hitPenetration.penetrateValue;
				}
				
				// Floor, box, chicken, dunpai, hostagelock, inbox and the chooseLR clone each end
				// the shot with break, whatever penetration is left.
				if(hits[i].collider.tag == "Floor")
				{
					Instantiate(particle_concrete, hits[i].point, particle_concrete.transform.rotation);
					break;
				}else if(hits[i].collider.tag == "box"){
					//是否是碎片
					if(hits[i].collider.transform.parent.name != "suipian"){
					//加宝箱数量
						playerstate.self.AddBox();
						//盒子隐藏
						hits[i].collider.gameObject.SetActive(false);
						// The roll is 1 to 100, compared against the cumulative thresholds from
						// defineInboxpercents; each gift takes the rolls up to and including its own.
						int r = Random.Range(1, 101);

						
						//礼包显示开始
						if(r <= ammop)
						{
							hits[i].collider.transform.parent.FindChild("ammo").gameObject.SetActive(true);
						}else if(r <= doublep)
						{
							hits[i].collider.transform.parent.FindChild("doubleScore").gameObject.SetActive(true);
						}else if(r <= shieldp)
						{
							hits[i].collider.transform.parent.FindChild("shield").gameObject.SetActive(true);
						}else if(r <= bombp)
						{
							hits[i].collider.transform.parent.FindChild("bomb").gameObject.SetActive(true);
						}else if(r <= medicinep)
						{
							hits[i].collider.transform.parent.FindChild("medicine").gameObject.SetActive(true);
						}else if(r <= moneyp)
						{
							if(PlayerPrefs.GetInt("isbigmoney",0) == 0)
							{
								hits[i].collider.transform.parent.FindChild("money").gameObject.SetActive(true);
							}else
							{
								hits[i].collider.transform.parent.FindChild("bigmoney").gameObject.SetActive(true);
							}
						}else{
						
						}
						//礼包显示结束
						
						hits[i].collider.transform.parent.FindChild("suipian").gameObject.SetActive(true);
					}						
					break;
				}else if(hits[i].collider.tag == "chicken")
				{
					Instantiate(hitChickenParticle,hits[i].point,Quaternion.identity);
					playerstate.self.AddChicken();
					hits[i].collider.SendMessageUpwards("play_4",SendMessageOptions.DontRequireReceiver);
					break;
				}else if(hits[i].collider.tag == "dunpai")
				{
					if(playerstate.canAlwaysFire > 0 || playerstate.doubleScore > 0)
					{
						Arr[0] = damage;
					}else
					{
						// A shield takes a tenth of normal damage by integer division, so 35
						// becomes 3, unless canAlwaysFire or doubleScore is active.
						Arr[0] = damage/10;
					}
					Arr[1] = true;
					Arr[2] = hits[i].point;
					hits[i].collider.SendMessageUpwards("ApplyDamage",Arr,SendMessageOptions.DontRequireReceiver);
					break;
				}else if(hits[i].collider.tag == "hostagelock"){
					if(hits[i].collider.name == "Bone006")
					{
						playerstate.self.adJinqian(30);
					}else
					{
						playerstate.self.AddSaveHostage();
					}
					hits[i].collider.SendMessageUpwards("play_2",SendMessageOptions.DontRequireReceiver);
					break;
				}else if(hits[i].collider.tag == "inbox"){
					Instantiate(hitwithoutbulletParticle,hits[i].point,Quaternion.identity);
					if(hits[i].collider.name == "money")
					{
						playerstate.self.adJinqian(10);
					}else if(hits[i].collider.name == "bigmoney")
					{
						playerstate.self.adJinqian(20);
					}else if(hits[i].collider.name == "bomb")
					{
						Arr[0] = 1;
						Arr[1] = true;
						Arr[2] = player.transform.position;
						// A shot bomb sends 1 damage at the player's position up from this object
						// instead of from the hit.
						gameObject.SendMessageUpwards("ApplyDamage",Arr,SendMessageOptions.DontRequireReceiver);
					}else if(hits[i].collider.name == "ammo")
					{
						playerstate.canAlwaysFire = LevelManager.self.powerupTimeLevel[PlayerPrefs.GetInt("poweruptime",0)];
						audio.PlayOneShot(hitWithoutbullet, 1f);
						huo.gameObject.SetActive(true);
						huo.transform.GetComponent<AnimatedAlpha>().alpha = 1;
					}else if(hits[i].collider.name == "shield")
					{
						playerstate.withoutHurtedShield = LevelManager.self.shieldTimeLevel[PlayerPrefs.GetInt("shieldtime",0)];
						if(justforsnow)
						{
							// Random.Range with ints excludes the top, so this picks 0 to 3 and
							// snowforbing needs at least four clips.
							justforsnow.clip = snowforbing[Random.Range(0,4)];
							justforsnow.volume = 1;
							justforsnow.loop = true;
							justforsnow.Play();
						}
						bing.gameObject.SetActive(true);
						bing.transform.GetComponent<AnimatedAlpha>().alpha = 1;
						shield.SetActive(true);
					}else if(hits[i].collider.name == "doubleScore")
					{
						playerstate.doubleScore = LevelManager.self.doubleScoreTimeLevel[PlayerPrefs.GetInt("doublescoretime",0)];
						audio.PlayOneShot(hitDoublescore, 1f);
						jian.gameObject.SetActive(true);
						jian.transform.GetComponent<AnimatedAlpha>().alpha = 1;
					}else if(hits[i].collider.name == "medicine")
					{
						// Medicine adds one health, capped at the saved lifestars level's maximum.
						playerstate.health = Mathf.Clamp(playerstate.health + 1,0,LevelManager.self.lifeStarsLevel[PlayerPrefs.GetInt("lifestars",0)]);
					}
					hits[i].collider.gameObject.SetActive(false);
					break;
				}else if(hits[i].collider.name == "chooseLR(Clone)")
				{
					if(hits[i].collider.GetComponent<chooseLRrotate>().isLeft)
					{
						SceneManager.self.chooseLeft();
					}else
					{
						SceneManager.self.chooseRight();
					}
					break;
				}else if(hits[i].collider.tag == "head")
				{
					// A head hit sends HeadShotDead and then the normal ApplyDamage below, and the
					// shot may go on to further hits.
					hits[i].collider.SendMessageUpwards("HeadShotDead",hits[i].point);
				}
				Arr[0] = damage;
				Arr[1] = true;
				Arr[2] = hits[i].point;
				hits[i].collider.SendMessageUpwards("ApplyDamage",Arr,SendMessageOptions.DontRequireReceiver);
				
				if(hits[i].collider.tag == "knife")
				{
					playerstate.self.AddKnife();
					Vector3 forceA = new Vector3(Random.Range(5,10),Random.Range(-10,10),Random.Range(-10,10));
					// Knife hits also get a random push, its x always forward-positive, scaled by
					// 1000 at the hit point.
					hits[i].rigidbody.AddForceAtPosition(forceA * 1000, hits[i].point);
				}
			}
		}
	}
	
	public void playSnow(){
		// Gives a fixed 15 seconds of shield and the same sound and icons as a shot shield pickup.
		playerstate.withoutHurtedShield = 15;
		if(justforsnow)
		{
			justforsnow.clip = snowforbing[Random.Range(0,4)];
			justforsnow.volume = 1;
			justforsnow.loop = true;
			justforsnow.Play();
		}
		bing.gameObject.SetActive(true);
		bing.transform.GetComponent<AnimatedAlpha>().alpha = 1;
		shield.SetActive(true);
	}
	
	private void OnGUI () {
		
	}
	
	
	private int Comparison(RaycastHit x, RaycastHit y){
		return x.distance.CompareTo(y.distance);
	}
	
	
	
	//给子弹的图标赋值
	public void bullet()
	{
		// Clears the icons under danjia, then draws one icon for each bullet in ammoleft.
		deletebullet();
		for (int i = 0; i < playerstate.ammoleft; i++) {
			addOneBullet(i);
		}
	}

	//添加一个子弹图标
	private void addOneBullet(int bulletNum)
	{
		if(bulletNum < 6)
		{
			bulletui[bulletNum] = NGUITools.AddChild(danjia, onebullet_1);
			// The first six icons form the top row from x -100 at y 40, spaced by the width times
			// 28/30 in integer math (30 becomes 28). Later icons restart at x -105 on the row at y
			// 12.
			bulletui[bulletNum].transform.localPosition = new Vector3(-100 + bulletNum * (onebullet_1.GetComponent<UISprite>().width * 28 / 30), 40, 0);
		}
		else
		{
			bulletui[bulletNum] = NGUITools.AddChild(danjia, onebullet_2);
			bulletui[bulletNum].transform.localPosition = new Vector3(-105 + (bulletNum - 6) * (onebullet_2.GetComponent<UISprite>().width * 28 / 30), 12, 0);
		}
	}
	
	//清空子弹图标
	private void deletebullet(){
		UISprite[] bullets = danjia.GetComponentsInChildren<UISprite>();
		foreach (UISprite bullet in bullets) {
			Destroy(bullet.gameObject);
		}
	}
	
	public void changegun()
	{
		noBullet_1.SetActive(false);
		noBullet_2.SetActive(false);
		getGunData();
		bulletui = new GameObject[playerstate.ammo];
		// Unlike UpgradeBulletUI, switching guns also refills ammo to full capacity and clears
		// both empty-clip warnings.
		playerstate.ammoleft = playerstate.ammo;
		bullet();
	}
}
