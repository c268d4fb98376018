namespace BraleTo.SensorClient
{
    using System;
    using System.Globalization;
    using Cyremex.SmartBuildings.SensorClient;

    /// <summary>The SensorIdentifier.</summary>
    public class SensorIdentifier : ISensorIdentifier
    {
        #region Public methods

        /// <summary>The get sensor identifier.</summary>
        /// <param name="hexValues">The hex values.</param>
        /// <returns>The sensor identifier when exists; otherwise null.</returns>
        public int? GetSensorIdentifierForAndroid(string[] hexValues)
        {
            // Any failure, such as a short array, missing dashes or non-hex bytes, returns null.
            try
            {
                // The second string holds the advertisement bytes as dash-separated hex pairs, for
                // example "4C-00-02-15-...".
                var data = hexValues[1];
                var dataArray = data.Split('-');
                // At least 24 bytes are needed to read index 23; a shorter payload returns 0
                // rather than null.
                if (dataArray.Length <= 23)
                {
                    return 0;
                }

                var major = int.Parse($"{dataArray[20]}{dataArray[21]}", NumberStyles.HexNumber);
                // Bytes 22 and 23 form a big-endian value, for example "01" and "2C" give 0x012C,
                // or 300.
                var identifier = int.Parse($"{dataArray[22]}{dataArray[23]}", NumberStyles.HexNumber);
                return identifier;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>The get sensor filter.</summary>
        /// <param name="hexValues">The hex values.</param>
        /// <returns>true if is a valid sensor to filter; otherwise false.</returns>
        public bool GetSensorFilterForAndroid(string[] hexValues)
        {
            // Requires at least two strings, and the second must start with the bytes 4C and 00.
            return hexValues.Length >= 2 && hexValues[1].StartsWith("4C-00");
        }

        #endregion
    }
}
