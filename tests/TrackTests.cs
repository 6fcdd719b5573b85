using UnityEngine;
using Xunit;

public class TrackTests : EmptyScene
{
    [Fact]
    public void GateKeysAndGateStateSetGateOpenOnEveryGate()
    {
        var gates = new Animator[4];
        for (int i = 0; i < 4; i++)
            gates[i] = Add<Animator>("Gate");
        var control = Add<GateAnimation>("Gates");
        control.lGate = new[] { gates[0].gameObject, gates[1].gameObject };
        control.rGate = new[] { gates[2].gameObject, gates[3].gameObject };
        // Each key is held for exactly one frame; A, B and C are expected to set gateOpen to 1, 2
        // and 0 on all four gates, left and right alike.
        foreach (var (key, open) in new[] { (KeyCode.A, 1), (KeyCode.B, 2), (KeyCode.C, 0) })
        {
            Input.held.Add(key);
            Host.Frame(0.02f);
            Input.held.Remove(key);
            Assert.All(gates, gate => Assert.Equal(open, gate.GetInteger("gateOpen")));
        }
        control.gateState(2);
        Assert.All(gates, gate => Assert.Equal(2, gate.GetInteger("gateOpen")));
    }

    [Fact]
    public void EnemyWheelTurnsAThousandDegreesASecond()
    {
        var wheel = Add<enemyTrainWheelRotation>("Wheel");
        for (int frame = 0; frame < 25; frame++)
            Host.Frame(0.02f);
        // 25 frames of 0.02 s is 0.5 s, so 500 degrees about x; since that wraps past a full turn,
        // the rotations are compared by the angle between them.
        Assert.True(Quaternion.Angle(Quaternion.Euler(500, 0, 0), wheel.transform.rotation) < 0.5f);
    }

    private static readonly Vector3[] corners = { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10), new Vector3(0, 0, 10) };

    private static PathFollow FollowSquare(int startPoint)
    {
        var path = new GameObject("Path").transform;
        foreach (var corner in corners)
        {
            var marker = Add<Renderer>("Point").transform;
            marker.SetParent(path);
            marker.position = corner;
        }
        var follower = Add<PathFollow>("Follower");
        follower.path = path;
        follower.speed = 5;
        follower.currentPoint = startPoint;
        follower.transform.position = corners[startPoint];
        return follower;
    }

    [Fact]
    public void PathFollowerHidesMarkersAndMovesTowardEachPointInTurn()
    {
        var follower = FollowSquare(0);
        Host.Frame(0.1f);
        Assert.False(follower.path.GetChild(3).GetComponent<Renderer>().enabled);
        Assert.Equal(1, follower.currentPoint);
        Host.Frame(0.1f);
        // Having moved on from corner 0 to corner 1, x of 0.5 is one frame's travel, speed 5 × 0.1
        // s, toward (10, 0, 0).
        Assert.Equal(0.5f, follower.transform.position.x, 4);
        Assert.Equal(1, follower.currentPoint);
        // Facing corner 1 would be a yaw of 90, so a yaw strictly between 1 and 89 means a partial
        // turn.
        Assert.InRange(follower.transform.eulerAngles.y, 1f, 89f);
    }

    [Fact]
    public void PathFollowerWrapsBothWaysAndKeepsItsRotationWhenTold()
    {
        var forward = FollowSquare(3);
        forward.rotateOrNot = PathFollow.rotateTOObject.no;
        Host.Frame(0.1f);
        Assert.Equal(0, forward.currentPoint);
        Host.Frame(0.1f);
        // From (0, 0, 10) toward corner 0, one frame's 0.5 leaves z at 9.5, and with rotateOrNot
        // at no the rotation stays zero.
        Assert.Equal(9.5f, forward.transform.position.z, 4);
        Assert.Equal(new Vector3(0, 0, 0), forward.transform.eulerAngles);
        var backward = FollowSquare(0);
        backward.PlayerDirection = PathFollow.direction.Backward;
        Host.Frame(0.1f);
        Assert.Equal(3, backward.currentPoint);
    }

    private Rigidbody body;
    private Transform control;

    // A train whose throttle stands at 0.5, after its first frame.
    private Train_Move_Script Train()
    {
        control = new GameObject("TrainSpeedControl").transform;
        control.position = new Vector3(0.5f, 0, 0);
        var train = Add<Train_Move_Script>("Train");
        train.Flag = true;
        body = train.gameObject.AddComponent<Rigidbody>();
        Host.Frame(0.02f);
        return train;
    }

    [Fact]
    public void TrainThrottleDrivesTorque()
    {
        Train();
        Assert.Equal(200f, body.maxAngularVelocity);
        Assert.True(Physics.GetIgnoreLayerCollision(0, 8));
        Assert.False(Physics.GetIgnoreLayerCollision(8, 8));
        // One frame's torque is 0.5 × 4000 × 0.02 = 40 about x, and both drags are 1 while
        // driving.
        Assert.Equal(0.5f * 4000 * 0.02f, body.relativeTorque.x, 3);
        Assert.Equal(1f, body.drag);
        Assert.Equal(1f, body.angularDrag);
    }

    [Fact]
    public void TrainBrakesAtZeroThrottleAndIgnoresItWithoutFlag()
    {
        var train = Train();
        control.position = new Vector3(0, 0, 0);
        Host.Frame(0.02f);
        Assert.Equal(8f, body.drag);
        Assert.Equal(8f, body.angularDrag);
        train.Flag = false;
        control.position = new Vector3(0.5f, 0, 0);
        Host.Frame(0.02f);
        Assert.Equal(8f, body.drag);
        // At zero throttle both drags became 8. relativeTorque accumulates, so staying at 40 shows
        // that no torque was added with Flag false.
        Assert.Equal(0.5f * 4000 * 0.02f, body.relativeTorque.x, 3);
    }

    // A flat car after its first frame, whose buffer has then sprung back one step to -0.003.
    private static FlatCar_Buffer_Move_Script FlatCar(float turn)
    {
        var car = Add<FlatCar_Buffer_Move_Script>("FlatCar");
        car.gameObject.AddComponent<BoxCollider>();
        new GameObject("Buffer").transform.SetParent(car.transform);
        car.transform.localEulerAngles = new Vector3(0, turn, 0);
        Host.Frame(0.02f);
        return car;
    }

    private static void Touch(FlatCar_Buffer_Move_Script car, string other, string message)
    {
        car.gameObject.SendMessage(message, new Collision { gameObject = new GameObject(other), relativeVelocity = new Vector3(0, 0, 5) });
        Host.Frame(0.02f);
    }

    [Fact]
    public void BufferPushesInOnContactAndSpringsBack()
    {
        var car = FlatCar(0);
        for (int frame = 0; frame < 3; frame++)
            Touch(car, "Buffer_Base", "OnCollisionStay");
        // Each stay touch is a contact message then a frame, netting 0.05 inward: -0.003 + 3 ×
        // 0.05 = 0.147.
        Assert.Equal(0.147f, car.Buffer.localPosition.z, 4);
        Touch(car, "Buffer_Base", "OnCollisionExit");
        // Once contact ends, one frame springs it back by 0.003.
        Assert.Equal(0.144f, car.Buffer.localPosition.z, 4);
        for (int frame = 0; frame < 200; frame++)
            Host.Frame(0.02f);
        // 0.144 to -0.141 is 95 steps of 0.003, well under 200 frames, so -0.141 is where the
        // spring-back stops; the collider's centre follows the buffer.
        Assert.Equal(-0.141f, car.Buffer.localPosition.z, 4);
        Assert.Equal(-0.141f, car.Buffer_Collider.center.z, 4);
    }

    [Fact]
    public void BufferStepsTheOtherWayOnATurnedCarAndIgnoresOtherObjects()
    {
        var turned = FlatCar(180);
        Touch(turned, "Buffer_Base", "OnCollisionStay");
        Assert.Equal(-0.053f, turned.Buffer.localPosition.z, 4);
        var car = FlatCar(0);
        Touch(car, "Rail", "OnCollisionStay");
        // Contact with a Rail has no effect: the first frame and the touch's frame give two
        // spring-back steps, -0.006.
        Assert.Equal(-0.006f, car.Buffer.localPosition.z, 4);
    }

    [Theory]
    [InlineData(45, true)]
    [InlineData(350, false)]
    public void CouplingsBreakOnlyWhenTippedBeyondThirtyDegrees(float tilt, bool broken)
    {
        var hinge = Add<FlatCar_HingeJoint_Break_Script>("HingeCar").gameObject;
        hinge.AddComponent<HingeJoint>();
        var spring = Add<FlatCar_SpringJoint_Break_Script>("SpringCar");
        spring.joint = spring.gameObject.AddComponent<Joint>();
        // A tilt of 350 is 10 degrees the other way and is expected to leave both couplings whole,
        // while 45 breaks them.
        hinge.transform.localEulerAngles = spring.transform.localEulerAngles = new Vector3(0, 0, tilt);
        Host.Frame(0.02f);
        // Breaking removes both the joint and the breaking script itself, on hinge and spring cars
        // alike.
        Assert.Equal(broken, hinge.GetComponent<HingeJoint>() == null);
        Assert.Equal(broken, hinge.GetComponent<FlatCar_HingeJoint_Break_Script>() == null);
        Assert.Equal(broken, spring.gameObject.GetComponent<Joint>() == null);
        Assert.Equal(broken, spring.gameObject.GetComponent<FlatCar_SpringJoint_Break_Script>() == null);
    }
}
