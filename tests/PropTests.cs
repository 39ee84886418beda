/*
 * Checks props and small event scripts on hand-built objects: ProbesDamage drums and wood boxes
 * hit by cars, the repair button, the cutscene's animation events and the robot intro. Prop tags a
 * prop with its name and gives it pieces as child 0, its box as child 1 and its explosion as child
 * 2. Car builds a truck and runs one step so its scripts start.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PropTests : GameTest
{
    static ProbesDamage Prop(string tag)
    {
        var prop = Make(tag, null, tag).AddComponent<ProbesDamage>();
        Make("Pieces", prop.transform, active: false);
        Make("Box", prop.transform);
        prop.Explosion = Make("Explosion", prop.transform, active: false);
        return prop;
    }

    static HealthScript Car(string tag)
    {
        var car = Scenes.Truck(tag, null, new Vector3());
        car.tag = tag;
        Engine.Run(Engine.Step);
        return car.GetComponent<HealthScript>();
    }

    [Fact]
    public void DrumExplodesAndHurtsThePlayerAtMostOnceInTwoSeconds()
    {
        var drum = Prop("Drum");
        var enemy = Car("Enemy");
        var player = Car("Player");
        // The drum hurts each car at most once in two seconds. Repeated contacts change nothing,
        // the player still has 35 at 1.9 seconds, and at 2.1 a new contact takes 5 more.
        Engine.Contact(player.gameObject, drum.gameObject);
        Assert.True(drum.Explosion.activeSelf);
        Engine.Contact(player.gameObject, drum.gameObject);
        Engine.Contact(enemy.gameObject, drum.gameObject);
        Engine.Contact(enemy.gameObject, drum.gameObject);
        Assert.Equal(30, enemy.currentHealth);
        Assert.Equal(35, player.currentHealth);
        Engine.Run(1.9f);
        Engine.Contact(player.gameObject, drum.gameObject);
        Assert.Equal(35, player.currentHealth);
        Engine.Run(0.2f);
        Engine.Contact(player.gameObject, drum.gameObject);
        Assert.Equal(30, player.currentHealth);
    }

    [Fact]
    public void WoodBoxBreaksIntoPiecesThatGo()
    {
        var box = Prop("WoodBox");
        Engine.Contact(Car("Player").gameObject, box.gameObject);
        // At 0.25 seconds the pieces show in place of the box, with no explosion; by 7.25 seconds
        // they are gone.
        Engine.Run(0.25f);
        Assert.True(box.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(box.transform.GetChild(1).gameObject.activeSelf || box.Explosion.activeSelf);
        Engine.Run(7f);
        Assert.False(box.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void RepairButtonAsksThePlayersCarForRepair()
    {
        Load(Constant.GameplayScreen);
        var repair = Make("Repair").AddComponent<RepairVehcile>();
        Engine.Run(Engine.Step);
        // The button is expected to set repairNow on the car controller of the object tagged
        // Player, after its own first step.
        repair.ondownRepair();
        Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().repairNow);
    }

    [Fact]
    public void CutsceneEventsStartTheCameraAndHandOverToTheVehicle()
    {
        var events = Make("Cutscene").AddComponent<AnimationEventScript>();
        events.CameraAnim = Make("Camera");
        var animator = events.CameraAnim.AddComponent<Animator>();
        events.CarAnimation = Make("CarAnimation");
        events.Vehicle_to_active = Make("Vehicle", active: false);
        var driver = events.Vehicle_to_active.AddComponent<RCC_CarControllerV3>();
        var ai = events.Vehicle_to_active.AddComponent<RCC_AICarController>();
        driver.enabled = ai.enabled = false;
        // The events are called by hand. The first sets the camera's Ischange flag; the second
        // enables the vehicle's driver and AI and hides the cutscene objects, itself included.
        events.Enable_camera_animator();
        Assert.True(animator.GetBool("Ischange"));
        events.Diable_CutsceneObjects();
        Assert.True(events.Vehicle_to_active.activeSelf && driver.enabled && ai.enabled);
        Assert.False(events.CarAnimation.activeSelf || events.gameObject.activeSelf);
    }

    [Fact]
    public void RobotIntroPlaysThenDropsItsCamera()
    {
        var robot = Make("Robot", active: false);
        var animator = robot.AddComponent<Animator>();
        var intro = robot.AddComponent<EnableAnimation>();
        intro.AnimatedRoboCamera = Make("RobotCamera");
        // Activated only after its camera is set. The flag turns on between 1.0 and 1.2 seconds,
        // and the camera drops between 3.7 and 3.9.
        robot.SetActive(true);
        Engine.Run(1.0f);
        Assert.False(animator.GetBool("IsPlayAnimation"));
        Engine.Run(0.2f);
        Assert.True(animator.GetBool("IsPlayAnimation"));
        Engine.Run(2.5f);
        Assert.True(intro.AnimatedRoboCamera.activeSelf);
        Engine.Run(0.2f);
        Assert.False(intro.AnimatedRoboCamera.activeSelf);
    }
}
