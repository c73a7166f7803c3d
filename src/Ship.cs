using UnityEngine;

/// <summary>
/// The player's ship: flies right at Speed, steers on the vertical axis and fires its weapon while
/// Space is held, as long as its energy lasts.
/// </summary>
[AddComponentMenu("Game/Ship")]
public class Ship : MonoBehaviour {
    // Set by the GameController when it spawns the ship.
    public Weapon EquippedWeapon;

    public float MaxEnergyCapacity = 50.0f;
    public float Speed = 7.0f;
    public float EnergyRegen = 2.0f;
    public GameObject WeaponPlacement;
    public GameObject PrefabExplosion;
    private float Energy;
    private float FireTimer;
    private bool Alive = true;
    private bool Disabled;
    private GameController controller;

    private void Awake() {
        controller = (GameController)GameObject.FindGameObjectWithTag(Variables.TAG_GameController).GetComponent(typeof(GameController));
    }

    private void Start() {
        Energy = MaxEnergyCapacity;
        EquippedWeapon.Setup(WeaponPlacement);
    }

    private void Update() {
        var Steer = 0f;
        // A disabled ship past the first finish line keeps flying but no longer steers or fires.
        if (!Disabled) {
            Steer = Input.GetAxisRaw("Vertical") * Speed;
            if (Input.GetKey(KeyCode.Space) && FireTimer < Time.time && Energy >= EquippedWeapon.EnergyUse) {
                Energy -= EquippedWeapon.EnergyUse;
                FireTimer = Time.time + EquippedWeapon.FireRate;
                EquippedWeapon.EngageWeapon();
            }
        }
        GetComponent<Rigidbody2D>().velocity = new Vector2(Speed, Steer);

        Energy += EnergyRegen * Time.deltaTime;
        if (Energy > MaxEnergyCapacity) {
            Energy = MaxEnergyCapacity;
        }
        controller.UpdateEnergyBar(Energy);
    }

    public void Hit(float Damage) {
        // Alive keeps a second hit before Destroy takes effect from reporting the death twice.
        if (Alive) {
            Alive = false;
            Instantiate(PrefabExplosion, transform.position, transform.rotation);
            Destroy(gameObject);
            controller.PlayerHasDied();
        }
    }

    public void ClearedGate() {
        controller.AddScore(50);
    }

    public void Disable() {
        Disabled = true;
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        var Tag = collision.gameObject.tag;
        if (Tag == Variables.TAG_Enemy || Tag == Variables.TAG_Obstacle || Tag == Variables.TAG_GroundOrSky) {
            Hit(1.0f);
        }
    }
}
