/*
 * Exercises the GamePlay scene one behaviour per test: each test gets a freshly reset and loaded
 * scene from Play, feeds command lines through Run, then asserts on object activity, components,
 * GlobalConstant flags and Data coins. The lines used here come in three shapes: send with an
 * object, a message and sometimes a second object; frames with a count; and flag with a name and a
 * value. Timed effects are checked on both sides of a frame count, so the tests bracket when a
 * change happens without fixing its exact frame.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the base constructor wipes state and reloads
/// GamePlay before every test.
/// </summary>
public class GamePlayTests : Play
{
    public GamePlayTests() : base("GamePlay") { }

    /// <summary>
    /// Tests compare this with point transforms to see which point the Player's ArrowManager aims
    /// at after each step.
    /// </summary>
    static Transform ArrowTarget { get { return Get<ArrowManager>("Player").target; } }

    [Fact]
    public void AGuidePointOnFootStopsThePlayerOnceAndOpensTheNextUntilSkipped()
    {
        // A first entry on foot is expected to start guide mode: the skip button and panel show,
        // the Player's rigidbody is frozen with Forward at 0, Point1's minimap icon and particle
        // go, and Point2 opens as the arrow's target, with no coins yet.
        Run("send Point1 OnTriggerEnter Player");
        Assert.True(GlobalConstant.isguide);
        Assert.True(Obj("BtnSkip").activeSelf && Obj("GuidePanel").activeSelf);
        Assert.Equal("Point1 reached.\nGo on to the next point.", Get<Text>("GuideTextLabel").text);
        Assert.True(Get<Rigidbody>("Player").isKinematic);
        Assert.Equal(0f, Get<Animator>("Player").parameters["Forward"]);
        Assert.True(Get<bl_MiniMapItem>("Point1").iconHidden);
        Assert.False(Obj("Point1Particle").activeSelf);
        Assert.True(Obj("Point2").activeSelf);
        Assert.Same(Obj("Point2").transform, ArrowTarget);
        Assert.Equal(0, Data.Instance.GetCoins());
        // Run returns the reply to its last line; a second entry to the same point is expected to
        // get a reply starting with nothing, so a point acts only once.
        Assert.StartsWith("nothing", Run("send Point1 OnTriggerEnter Player"));

        // Two entries to Point2 must give 200 coins rather than 400, so its reward is paid once.
        Run("send Point2 OnTriggerEnter Player", "send Point2 OnTriggerEnter Player");
        Assert.Equal(200, Data.Instance.GetCoins());
        Run("send PizzaShop OnTriggerEnter Player");
        Assert.True(Obj("PizzaBag").activeSelf);

        // Skipping reverses the guide state set at the first point: flag off, both UI objects
        // hidden and the rigidbody movable again.
        Run("send GuidController BtnSkip");
        Assert.False(GlobalConstant.isguide);
        Assert.False(Obj("BtnSkip").activeSelf || Obj("GuidePanel").activeSelf);
        Assert.False(Get<Rigidbody>("Player").isKinematic);
    }

    [Fact]
    public void OnFootAVehiclePointIsLeftForTheCar()
    {
        // The point is switched on by hand before its trigger is sent; a Player entry then must
        // leave guide mode off, keep the collider enabled and not open DropPoint.
        Obj("PickupPoint").SetActive(true);
        Run("send PickupPoint OnTriggerEnter Player");
        Assert.False(GlobalConstant.isguide);
        Assert.True(Get<SphereCollider>("PickupPoint").enabled);
        Assert.False(Obj("DropPoint").activeSelf);
    }

    [Fact]
    public void TheCarPicksUpDropsThePassengerThenFadesAtTheWeaponPoint()
    {
        // A nonzero speed is set first so the pickup can be seen to zero it.
        var car = Get<Rigidbody>("Car");
        car.velocity = new Vector3(5f, 0f, 0f);
        Obj("PickupPoint").SetActive(true);
        Run("send PickupPoint OnTriggerEnter Car");
        Assert.True(car.isKinematic);
        Assert.Equal(0f, car.velocity.magnitude);
        Assert.False(Get<SphereCollider>("PickupPoint").enabled);
        Assert.True(GlobalConstant.passengerInCar && GlobalConstant.isTagChanged);
        Assert.True(Obj("DropPoint").activeSelf);
        Assert.Same(Obj("DropPoint").transform, ArrowTarget);
        Assert.Same(Obj("CarDoor2").transform, Get<AIPassenger>("Passenger").doorPoint);
        // After one frame the passenger is expected at CarSeat2 with its AIPassenger off; only x
        // is compared.
        Run("frames 1");
        Assert.Equal(Obj("CarSeat2").transform.position.x, Obj("Passenger").transform.position.x);
        Assert.False(Get<AIPassenger>("Passenger").enabled);

        // Dropping clears passengerInCar, pays 200 coins and returns the passenger to CarDoor2's
        // x.
        Run("send DropPoint OnTriggerEnter Car", "frames 1");
        Assert.False(GlobalConstant.passengerInCar);
        Assert.Equal(200, Data.Instance.GetCoins());
        Assert.Equal(Obj("CarDoor2").transform.position.x, Obj("Passenger").transform.position.x);

        Run("send WeaponPoint OnTriggerEnter Car");
        Assert.True(Obj("WeaponBoxes").activeSelf && Obj("FadeScreen").activeSelf);
        Assert.False(Obj("Arrow").activeSelf);
        // The fade must still be on after 95 frames and off by 105, with the car frozen exactly as
        // long as the fade shows.
        Run("frames 95");
        Assert.True(Obj("FadeScreen").activeSelf && car.isKinematic);
        Run("frames 10");
        Assert.False(Obj("FadeScreen").activeSelf || car.isKinematic);
    }

    [Fact]
    public void TheCarAtAFootPointOnlyHidesItsIcon()
    {
        // A car at a foot point only hides the icon: the collider stays on, the car stays movable
        // and Point2 stays closed.
        Run("send Point1 OnTriggerEnter Car");
        Assert.True(Get<bl_MiniMapItem>("Point1").iconHidden);
        Assert.True(Get<SphereCollider>("Point1").enabled);
        Assert.False(Get<Rigidbody>("Car").isKinematic || Obj("Point2").activeSelf);
    }

    [Fact]
    public void EnemyHitsCountOnlyInAnEnemyFight()
    {
        // Health starts at 100 because Play sets every float flag to 100; outside an enemy fight a
        // hit leaves it there, inside one it drops by 1 to 99.
        Run("send Player OnTriggerEnter EnemyfightingOrgan");
        Assert.Equal(100f, GlobalConstant.playerHealth);
        Run("flag isEnemyFight true", "send Player OnTriggerEnter EnemyfightingOrgan");
        Assert.Equal(99f, GlobalConstant.playerHealth);
        Assert.True(Get<SoundManger>("SoundManger").playerHitedSound.isPlaying);
        Assert.True(Obj("BloodParticle(Clone)").activeSelf);
        Run("frames 60");
        // The blood clone must be gone within 60 frames of the hit.
        Assert.DoesNotContain(Engine.objects, o => o.name == "BloodParticle(Clone)");
    }

    [Fact]
    public void ThePlayerDiesOnceAtZeroHealth()
    {
        // Zero health is set directly, and one frame is enough for the death to take effect.
        GlobalConstant.playerHealth = 0f;
        Run("frames 1");
        Assert.True(GlobalConstant.isGameOver);
        Assert.True((bool)Get<Animator>("Player").parameters["isDead"]);
        Assert.False(Get<ThirdPersonUserControl>("Player").enabled || Get<HeadLookController>("Player").enabled);
        // Turning HeadLookController back on and running another frame checks that death handling
        // does not run a second time.
        Get<HeadLookController>("Player").enabled = true;
        Run("frames 1");
        Assert.True(Get<HeadLookController>("Player").enabled);
    }

    [Fact]
    public void AHealthBagRefillsBelowFullAndIsKeptAtFull()
    {
        // At full health the bag must stay; at 40 it must refill health to 100 and be removed.
        Run("send Player OnTriggerEnter healthBag");
        Assert.True(Obj("healthBag").activeSelf);
        GlobalConstant.playerHealth = 40f;
        Run("send Player OnTriggerEnter healthBag");
        Assert.Equal(100f, GlobalConstant.playerHealth);
        Assert.DoesNotContain(Engine.objects, o => o.name == "healthBag");
    }

    [Fact]
    public void MoneyAddsTwentyThirtyOrFortyCoinsAndShowsThem()
    {
        Run("send Player OnTriggerEnter money");
        // Coins start at 0 after DeleteData, so the total equals the single pickup, which may be
        // any of the three amounts.
        Assert.Contains(Data.Instance.GetCoins(), new[] { 20, 30, 40 });
        Assert.Equal(Data.Instance.GetCoins() + "", Get<Text>("MoneyText").text);
        Assert.DoesNotContain(Engine.objects, o => o.name == "money");
    }

    [Fact]
    public void TheGunShopFlagHoldsWhileInsideTheZone()
    {
        // Stay sets the flag and Exit clears it; a single Stay is enough.
        Run("send Player OnTriggerStay GunShopingPoint");
        Assert.True(GlobalConstant.isOnGunShopingPoint);
        Run("send Player OnTriggerExit GunShopingPoint");
        Assert.False(GlobalConstant.isOnGunShopingPoint);
    }

    [Fact]
    public void TheEnemyWalksToNavMeshPointsThenChasesWhenKickedDuringAnAttack()
    {
        // The enemy's first destination is read right after load; a y of 0 matches the stub
        // navigation's flat ground, and it must lie within 10 of the enemy.
        var agent = Get<NavMeshAgent>("Enemy");
        var first = agent.destination;
        Assert.Equal(0f, first.y);
        Assert.InRange((first - Obj("Enemy").transform.position).magnitude, 0f, 10f);
        // Placing the enemy on its destination and running a frame must give a new point within 20
        // of the old one.
        Obj("Enemy").transform.position = first;
        Run("frames 1");
        Assert.NotEqual(first, agent.destination);
        Assert.InRange((agent.destination - first).magnitude, 0f, 20f);
        Run("send Enemy OnTriggerEnter PlayerFoot");
        Assert.False(Get<Animator>("Enemy").parameters.ContainsKey("isAttack"));
        // Without isAttack a kick sets no isAttack parameter; with it, the destination takes the
        // Player's z of 3 and the enemy attacks instead of running.
        Obj("Player").transform.position = new Vector3(2f, 0f, 3f);
        Run("flag isAttack true", "send Enemy OnTriggerEnter PlayerFoot");
        Assert.Equal(3f, agent.destination.z);
        Assert.True((bool)Get<Animator>("Enemy").parameters["isAttack"]);
        Assert.False((bool)Get<Animator>("Enemy").parameters["isRun"]);
    }

    [Theory]
    [InlineData("runOnFire")]
    [InlineData("policeManActive")]
    public void EveryPedestrianInRangeFleesAndTheFlagClears(string flag)
    {
        // Twelve frames without a flag leave no isRun parameter; with the flag, Pedestrian1 and
        // Pedestrian2 run while Pedestrian3 is left alone.
        Run("frames 12");
        Assert.False(Get<Animator>("Pedestrian1").parameters.ContainsKey("isRun"));
        Run("flag " + flag + " true", "frames 12");
        Assert.True((bool)Get<Animator>("Pedestrian1").parameters["isRun"]);
        Assert.True((bool)Get<Animator>("Pedestrian2").parameters["isRun"]);
        Assert.False(Get<Animator>("Pedestrian3").parameters.ContainsKey("isRun"));
        Assert.Equal(0f, Get<NavMeshAgent>("Pedestrian2").destination.y);
        // The flag is read back by reflection under the same name and must have been cleared.
        Assert.False((bool)typeof(GlobalConstant).GetField(flag).GetValue(null));
    }

    [Fact]
    public void LookAtHeadFacesItsTarget()
    {
        var head = Obj("LookAtHead").transform;
        // Rotating the forward axis (0, 0, 1) by the head's rotation must match the unit vector
        // toward the Player within 0.001; for a Player straight ahead at (0, 0, 5) both are (0, 0,
        // 1).
        var facing = head.rotation * new Vector3(0f, 0f, 1f);
        var toward = Obj("Player").transform.position - head.position;
        Assert.True((facing - toward * (1f / toward.magnitude)).magnitude < 0.001f);
    }

    [Fact]
    public void MoveBetweenPointsTranslatesAlongX()
    {
        Run("frames 2");
        // Compared to 3 decimal places, so small float drift over the two frames does not fail the
        // test.
        Assert.Equal(5.3f, Obj("MoveBetweenPoints").transform.position.x, 3);
    }
}
