/*
 * Takes one catalogue XML path, deserializes it with XmlSerializer as MotorData, and prints each
 * manufacturer's name followed by one indented line per induction motor and per permanent-magnet
 * motor. Any other argument count writes usage to standard error and returns exit code 1; a
 * completed run returns 0.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Seldelio.Common.Motors;

namespace MotorCatalogue
{
    /// <summary>
    /// Reads a motor catalogue XML file into MotorData and prints each manufacturer and its motors.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exactly one argument is accepted, so both no arguments and two or more take the
            // usage path.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: MotorCatalogue <catalogue.xml>");
                return 1;
            }

            IMotorData catalogue;
            using (FileStream stream = File.OpenRead(args[0]))
            {
                // The using block disposes the stream as soon as deserialization returns, so the
                // file is not held open while the catalogue is printed.
                catalogue = (IMotorData)new XmlSerializer(typeof(MotorData)).Deserialize(stream);
            }

            foreach (IMotorManufacturer manufacturer in catalogue.Manufacturers)
            {
                Console.WriteLine(manufacturer.Name);
                foreach (IInductionMotorData motor in manufacturer.InductionMotors)
                {
                    Console.WriteLine("  induction {0}: {1} kW, {2} V, {3} A, {4} rpm", motor.Model, motor.Power, motor.Voltage, motor.Current, motor.Speed);
                }
                foreach (IPermanentMagnetMotorData motor in manufacturer.PermanentMagnetMotors)
                {
                    Console.WriteLine("  permanent magnet {0}: {1} Nm, {2} A, {3} rpm", motor.Model, motor.RatedTorque, motor.RatedCurrent, motor.MaxMechanicalSpeed);
                }
            }

            return 0;
        }
    }
}
