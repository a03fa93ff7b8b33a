/*
 * Round-trips the vehicle sync lists through the generated serializers. Values are added with
 * AddInternal, written one after another into a single NetworkWriter, and read back in the same
 * order from a reader over its bytes. Because the reads share one buffer, their order must match
 * the write order. The second test checks two things: reading replaces the contents of a target
 * list that already has items, and a configuration sent without a camber array comes back with an
 * empty one.
 */
using Unity;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class NetworkCodeTests
{
    /// <summary>
    /// The reader starts at the first written byte, so reads proceed in write order.
    /// </summary>
    static NetworkReader Reader(NetworkWriter writer) => new NetworkReader(writer.ToArray());

    [Fact]
    public void EachSyncListReadsBackWhatWasWritten()
    {
        // gear -1 checks that a negative value keeps its sign, which is also asserted on its own
        // below.
        var input = new RCC_UNetNetwork.VehicleInput { gasInput = 0.5f, brakeInput = 0.25f, steerInput = -1, gear = -1, direction = 300, changingGear = true, fuelInput = 80, canGoReverseNow = true };
        var lights = new RCC_UNetNetwork.VehicleLights { highBeamHeadLightsOn = true, indicatorsOn = RCC_CarControllerV3.IndicatorsOn.All };
        var place = new RCC_UNetNetwork.VehicleTransform { position = new Vector3(1, 2, 3), rotation = new Quaternion(0, 0.7f, 0, 0.7f), rigidLinearVelocity = new Vector3(4, 0, 0), rigidAngularVelocity = new Vector3(0, 0, 5) };
        var writer = new NetworkWriter();
        var inputs = new RCC_UNetNetwork.SyncListVehicleInput();
        inputs.AddInternal(input);
        var lightsList = new RCC_UNetNetwork.SyncListVehicleLights();
        lightsList.AddInternal(lights);
        var places = new RCC_UNetNetwork.SyncListVehicleTransform();
        places.AddInternal(place);
        GeneratedNetworkCode._WriteStructSyncListVehicleInput_RCC_UNetNetwork(writer, inputs);
        GeneratedNetworkCode._WriteStructSyncListVehicleLights_RCC_UNetNetwork(writer, lightsList);
        GeneratedNetworkCode._WriteStructSyncListVehicleTransform_RCC_UNetNetwork(writer, places);

        var reader = Reader(writer);
        var inputsRead = new RCC_UNetNetwork.SyncListVehicleInput();
        var lightsRead = new RCC_UNetNetwork.SyncListVehicleLights();
        var placesRead = new RCC_UNetNetwork.SyncListVehicleTransform();
        GeneratedNetworkCode._ReadStructSyncListVehicleInput_RCC_UNetNetwork(reader, inputsRead);
        GeneratedNetworkCode._ReadStructSyncListVehicleLights_RCC_UNetNetwork(reader, lightsRead);
        GeneratedNetworkCode._ReadStructSyncListVehicleTransform_RCC_UNetNetwork(reader, placesRead);

        // Assert.Equal on these structs compares every field, so one assert per list covers all
        // the values set above.
        Assert.Equal(input, inputsRead.GetItem(0));
        Assert.Equal(-1, inputsRead.GetItem(0).gear);
        Assert.Equal(lights, lightsRead.GetItem(0));
        Assert.Equal(place, placesRead.GetItem(0));
    }

    [Fact]
    public void ConfigurationsReplaceTheListAndKeepCambers()
    {
        // cambers is an array, which field equality would compare by reference, so configurations
        // are compared with strict Assert.Equivalent instead.
        var full = new RCC_UNetNetwork.VehicleConfigurations { gear = 3, totalGears = 6, cambers = new[] { 1.5f, -2f }, wheelTypeChoise = RCC_CarControllerV3.WheelType.AWD, maxspeed = 240, ABS = true, useTurbo = true, launched = 0.4f };
        var noCambers = new RCC_UNetNetwork.VehicleConfigurations { direction = -1, engineTorque = 2000 };
        var sent = new RCC_UNetNetwork.SyncListVehicleConfigurations();
        sent.AddInternal(full);
        sent.AddInternal(noCambers);
        var writer = new NetworkWriter();
        GeneratedNetworkCode._WriteStructSyncListVehicleConfigurations_RCC_UNetNetwork(writer, sent);

        var received = new RCC_UNetNetwork.SyncListVehicleConfigurations();
        // The target holds three gear-9 items before the read; a count of 2 afterwards shows the
        // read replaces the list instead of appending to it.
        for (int i = 0; i < 3; i++)
            received.AddInternal(new RCC_UNetNetwork.VehicleConfigurations { gear = 9 });
        GeneratedNetworkCode._ReadStructSyncListVehicleConfigurations_RCC_UNetNetwork(Reader(writer), received);

        Assert.Equal(2, received.Count);
        Assert.Equivalent(full, received.GetItem(0), strict: true);
        // An unset camber array is expected to read back as an empty array, so the expected value
        // is adjusted before the comparison.
        noCambers.cambers = new float[0];
        Assert.Equivalent(noCambers, received.GetItem(1), strict: true);
    }
}
