/*
 * Serializes vehicle networking data for UNet: each Write method puts a value's fields onto a
 * NetworkWriter, and its matching Read method takes them back off a NetworkReader in the same
 * order. The four sync list pairs send a 16-bit item count and then hand each item to the list's
 * own SerializeItem or DeserializeItem. The struct pairs write one field after another with no
 * field tags, so a reader decodes correctly only if its field order and types match the writer
 * exactly. VehicleConfigurations nests the float array pair for its cambers field.
 */
namespace Unity
{
    public class GeneratedNetworkCode
    {
        // ReadStruct SyncListVehicleTransform: RCC_UNetNetwork.SyncListVehicleTransform
        public static void _ReadStructSyncListVehicleTransform_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader, RCC_UNetNetwork.SyncListVehicleTransform instance)
        {
            // The count is the 16-bit prefix written by the matching Write method, and exactly
            // that many items are then read, so a wrong count misaligns everything after it in the
            // stream.
            ushort count = reader.ReadUInt16();
            // Clearing before adding makes the read replace the list's contents instead of
            // appending to whatever the receiving side already held.
            instance.Clear();
            for (ushort i = 0; i < count; i++)
                instance.AddInternal(instance.DeserializeItem(reader));
        }

        // WriteStruct SyncListVehicleTransform: RCC_UNetNetwork.SyncListVehicleTransform
        public static void _WriteStructSyncListVehicleTransform_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleTransform value)
        {
            // The count goes on the wire as a ushort, so this format carries at most 65535 items,
            // and the cast keeps only the low 16 bits of a larger Count.
            ushort count = (ushort)value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
                value.SerializeItem(writer, value.GetItem(i));
        }


        // ReadStruct SyncListVehicleInput: RCC_UNetNetwork.SyncListVehicleInput
        public static void _ReadStructSyncListVehicleInput_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader, RCC_UNetNetwork.SyncListVehicleInput instance)
        {
            ushort count = reader.ReadUInt16();
            instance.Clear();
            for (ushort i = 0; i < count; i++)
                instance.AddInternal(instance.DeserializeItem(reader));
        }

        // WriteStruct SyncListVehicleInput: RCC_UNetNetwork.SyncListVehicleInput
        public static void _WriteStructSyncListVehicleInput_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleInput value)
        {
            // Items go out by index from 0, so the receiver rebuilds them in the same order.
            ushort count = (ushort)value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
                value.SerializeItem(writer, value.GetItem(i));
        }

        // WriteArray SingleArray: System.Single[]
        public static void _WriteArraySingle_None(UnityEngine.Networking.NetworkWriter writer, System.Single[] value)
        {
            // A null array is written as an empty one, a bare zero count with no elements, so the
            // reader cannot tell the two apart and returns an empty array in both cases.
            if (value == null)
            {
                writer.Write((ushort)0);
                return;
            }
            // Example: a four-wheel cambers array {0, -1.5, 0, -1.5} is written as the count 4
            // followed by the four floats in index order.
            ushort count = (ushort)value.Length;
            writer.Write(count);
            for (ushort i = 0; i < value.Length; i++)
                writer.Write(value[i]);
        }

        // ReadArray SingleArray: System.Single[]
        public static System.Single[] _ReadArraySingle_None(UnityEngine.Networking.NetworkReader reader)
        {
            // The ushort is widened to int, so the length is always 0 to 65535 and never negative.
            int length = reader.ReadUInt16();
            // A zero count returns a fresh empty array rather than null, and this is also how a
            // null passed to the writer arrives.
            if (length == 0)
                return new System.Single[0];
            var value = new System.Single[length];
            for (int i = 0; i < length; i++)
                value[i] = reader.ReadSingle();
            return value;
        }


        // ReadStruct SyncListVehicleConfigurations: RCC_UNetNetwork.SyncListVehicleConfigurations
        public static void _ReadStructSyncListVehicleConfigurations_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader, RCC_UNetNetwork.SyncListVehicleConfigurations instance)
        {
            // Clearing first means that a configuration list received twice holds only the second
            // copy's items, not both.
            ushort count = reader.ReadUInt16();
            instance.Clear();
            for (ushort i = 0; i < count; i++)
                instance.AddInternal(instance.DeserializeItem(reader));
        }

        // WriteStruct SyncListVehicleConfigurations: RCC_UNetNetwork.SyncListVehicleConfigurations
        public static void _WriteStructSyncListVehicleConfigurations_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleConfigurations value)
        {
            // Uses the same ushort count prefix, so at most 65535 configuration entries fit.
            ushort count = (ushort)value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
                value.SerializeItem(writer, value.GetItem(i));
        }


        // ReadStruct SyncListVehicleLights: RCC_UNetNetwork.SyncListVehicleLights
        public static void _ReadStructSyncListVehicleLights_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader, RCC_UNetNetwork.SyncListVehicleLights instance)
        {
            // The lights list uses the same count-then-items layout, and decoding of each item is
            // left to DeserializeItem.
            ushort count = reader.ReadUInt16();
            instance.Clear();
            for (ushort i = 0; i < count; i++)
                instance.AddInternal(instance.DeserializeItem(reader));
        }

        // WriteStruct SyncListVehicleLights: RCC_UNetNetwork.SyncListVehicleLights
        public static void _WriteStructSyncListVehicleLights_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.SyncListVehicleLights value)
        {
            ushort count = (ushort)value.Count;
            writer.Write(count);
            for (ushort i = 0; i < count; i++)
                value.SerializeItem(writer, value.GetItem(i));
        }

        // ReadStruct VehicleInput: RCC_UNetNetwork.VehicleInput
        public static RCC_UNetNetwork.VehicleInput _ReadVehicleInput_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader)
        {
            // Starting from default gives every field a value before it is filled, and the reads
            // below must stay in the same order as the writes in
            // _WriteVehicleInput_RCC_UNetNetwork, one call per field.
            RCC_UNetNetwork.VehicleInput value = default;
            value.gasInput = reader.ReadSingle();
            value.brakeInput = reader.ReadSingle();
            value.steerInput = reader.ReadSingle();
            value.handbrakeInput = reader.ReadSingle();
            value.boostInput = reader.ReadSingle();
            value.clutchInput = reader.ReadSingle();
            value.idleInput = reader.ReadSingle();
            // Gear and direction come back from the packed unsigned form by casting, which
            // restores negative values: -1 was sent as 4294967295 and casts back to -1.
            value.gear = (int)reader.ReadPackedUInt32();
            value.direction = (int)reader.ReadPackedUInt32();
            value.changingGear = reader.ReadBoolean();
            value.fuelInput = reader.ReadSingle();
            value.engineRunning = reader.ReadBoolean();
            value.canGoReverseNow = reader.ReadBoolean();
            return value;
        }

        // WriteStruct VehicleInput: RCC_UNetNetwork.VehicleInput
        public static void _WriteVehicleInput_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.VehicleInput value)
        {
            writer.Write(value.gasInput);
            writer.Write(value.brakeInput);
            writer.Write(value.steerInput);
            writer.Write(value.handbrakeInput);
            writer.Write(value.boostInput);
            writer.Write(value.clutchInput);
            writer.Write(value.idleInput);
            // The packed encoding uses fewer bytes for small values, so typical gears such as 0 to
            // 6 stay short, while a negative value cast to uint becomes large and takes the
            // longest form.
            writer.WritePackedUInt32((uint)value.gear);
            writer.WritePackedUInt32((uint)value.direction);
            writer.Write(value.changingGear);
            writer.Write(value.fuelInput);
            writer.Write(value.engineRunning);
            writer.Write(value.canGoReverseNow);
        }

        // ReadStruct VehicleLights: RCC_UNetNetwork.VehicleLights
        public static RCC_UNetNetwork.VehicleLights _ReadVehicleLights_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader)
        {
            RCC_UNetNetwork.VehicleLights value = default;
            value.lowBeamHeadLightsOn = reader.ReadBoolean();
            value.highBeamHeadLightsOn = reader.ReadBoolean();
            // The enum travels as a plain int, so reading depends on the receiving side having the
            // same IndicatorsOn numbering.
            value.indicatorsOn = (RCC_CarControllerV3.IndicatorsOn)reader.ReadInt32();
            return value;
        }

        // WriteStruct VehicleLights: RCC_UNetNetwork.VehicleLights
        public static void _WriteVehicleLights_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.VehicleLights value)
        {
            writer.Write(value.lowBeamHeadLightsOn);
            writer.Write(value.highBeamHeadLightsOn);
            // The cast to int matches the ReadInt32 on the other side, so adding or reordering
            // enum members changes what a given number means to a peer with a different enum
            // definition.
            writer.Write((int)value.indicatorsOn);
        }

        // ReadStruct VehicleTransform: RCC_UNetNetwork.VehicleTransform
        public static RCC_UNetNetwork.VehicleTransform _ReadVehicleTransform_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader)
        {
            RCC_UNetNetwork.VehicleTransform value = default;
            // Position, rotation and both rigidbody velocities are read in the order the writer
            // sends them; swapping two Vector3 reads would still decode without error but would
            // put values in the wrong fields.
            value.position = reader.ReadVector3();
            value.rotation = reader.ReadQuaternion();
            value.rigidLinearVelocity = reader.ReadVector3();
            value.rigidAngularVelocity = reader.ReadVector3();
            return value;
        }

        // WriteStruct VehicleTransform: RCC_UNetNetwork.VehicleTransform
        public static void _WriteVehicleTransform_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.VehicleTransform value)
        {
            writer.Write(value.position);
            writer.Write(value.rotation);
            writer.Write(value.rigidLinearVelocity);
            writer.Write(value.rigidAngularVelocity);
        }

        // ReadStruct VehicleConfigurations: RCC_UNetNetwork.VehicleConfigurations
        public static RCC_UNetNetwork.VehicleConfigurations _ReadVehicleConfigurations_RCC_UNetNetwork(UnityEngine.Networking.NetworkReader reader)
        {
            RCC_UNetNetwork.VehicleConfigurations value = default;
            // Fields must be read in exactly the order _WriteVehicleConfigurations_RCC_UNetNetwork
            // writes them, because one extra or missing read shifts every later field.
            value.gear = (int)reader.ReadPackedUInt32();
            value.direction = (int)reader.ReadPackedUInt32();
            value.changingGear = reader.ReadBoolean();
            value.semiAutomaticGear = reader.ReadBoolean();
            value.fuelInput = reader.ReadSingle();
            value.engineRunning = reader.ReadBoolean();
            // The cambers array is length-prefixed inside the struct, so the fields after it are
            // found only after the reader has consumed that many floats.
            value.cambers = _ReadArraySingle_None(reader);
            value.applyEngineTorqueToExtraRearWheelColliders = reader.ReadBoolean();
            // WheelType is sent as an int, the same way IndicatorsOn is sent in the lights struct.
            value.wheelTypeChoise = (RCC_CarControllerV3.WheelType)reader.ReadInt32();
            value.biasedWheelTorque = reader.ReadSingle();
            value.canGoReverseNow = reader.ReadBoolean();
            value.engineTorque = reader.ReadSingle();
            value.brakeTorque = reader.ReadSingle();
            value.minEngineRPM = reader.ReadSingle();
            value.maxEngineRPM = reader.ReadSingle();
            value.engineInertia = reader.ReadSingle();
            value.useRevLimiter = reader.ReadBoolean();
            value.useExhaustFlame = reader.ReadBoolean();
            value.useClutchMarginAtFirstGear = reader.ReadBoolean();
            value.highspeedsteerAngle = reader.ReadSingle();
            value.highspeedsteerAngleAtspeed = reader.ReadSingle();
            value.antiRollFrontHorizontal = reader.ReadSingle();
            value.antiRollRearHorizontal = reader.ReadSingle();
            value.antiRollVertical = reader.ReadSingle();
            value.maxspeed = reader.ReadSingle();
            value.engineHeat = reader.ReadSingle();
            value.engineHeatMultiplier = reader.ReadSingle();
            // totalGears uses the packed form like gear and direction, so the writer's
            // WritePackedUInt32 at the same position must stay packed.
            value.totalGears = (int)reader.ReadPackedUInt32();
            value.gearShiftingDelay = reader.ReadSingle();
            value.gearShiftingThreshold = reader.ReadSingle();
            value.clutchInertia = reader.ReadSingle();
            value.NGear = reader.ReadBoolean();
            value.launched = reader.ReadSingle();
            value.ABS = reader.ReadBoolean();
            value.TCS = reader.ReadBoolean();
            value.ESP = reader.ReadBoolean();
            value.steeringHelper = reader.ReadBoolean();
            value.tractionHelper = reader.ReadBoolean();
            value.applyCounterSteering = reader.ReadBoolean();
            value.useNOS = reader.ReadBoolean();
            value.useTurbo = reader.ReadBoolean();
            return value;
        }

        // WriteStruct VehicleConfigurations: RCC_UNetNetwork.VehicleConfigurations
        public static void _WriteVehicleConfigurations_RCC_UNetNetwork(UnityEngine.Networking.NetworkWriter writer, RCC_UNetNetwork.VehicleConfigurations value)
        {
            writer.WritePackedUInt32((uint)value.gear);
            writer.WritePackedUInt32((uint)value.direction);
            writer.Write(value.changingGear);
            writer.Write(value.semiAutomaticGear);
            writer.Write(value.fuelInput);
            writer.Write(value.engineRunning);
            // A null cambers array is sent as count 0 and arrives as an empty array, not null.
            _WriteArraySingle_None(writer, value.cambers);
            writer.Write(value.applyEngineTorqueToExtraRearWheelColliders);
            writer.Write((int)value.wheelTypeChoise);
            writer.Write(value.biasedWheelTorque);
            writer.Write(value.canGoReverseNow);
            writer.Write(value.engineTorque);
            writer.Write(value.brakeTorque);
            writer.Write(value.minEngineRPM);
            writer.Write(value.maxEngineRPM);
            writer.Write(value.engineInertia);
            writer.Write(value.useRevLimiter);
            writer.Write(value.useExhaustFlame);
            writer.Write(value.useClutchMarginAtFirstGear);
            writer.Write(value.highspeedsteerAngle);
            writer.Write(value.highspeedsteerAngleAtspeed);
            writer.Write(value.antiRollFrontHorizontal);
            writer.Write(value.antiRollRearHorizontal);
            writer.Write(value.antiRollVertical);
            writer.Write(value.maxspeed);
            writer.Write(value.engineHeat);
            writer.Write(value.engineHeatMultiplier);
            writer.WritePackedUInt32((uint)value.totalGears);
            writer.Write(value.gearShiftingDelay);
            writer.Write(value.gearShiftingThreshold);
            writer.Write(value.clutchInertia);
            writer.Write(value.NGear);
            writer.Write(value.launched);
            writer.Write(value.ABS);
            writer.Write(value.TCS);
            writer.Write(value.ESP);
            writer.Write(value.steeringHelper);
            writer.Write(value.tractionHelper);
            writer.Write(value.applyCounterSteering);
            writer.Write(value.useNOS);
            writer.Write(value.useTurbo);
        }

    }
}
