using System;

namespace NetworkAssetManager.Forms
{
    /// <summary>
    /// Carries a machine name and a timestamp together as one thread argument.
    /// </summary>
    class ThreadParam
    {
        //to contain machinename
        public string machineName;
        //to contin datetime
        public DateTime dateTime;
    }
}
