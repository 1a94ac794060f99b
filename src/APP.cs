/*
 * Holds the application name and version; NAME titles the warning message boxes.
 */
using System;

namespace DCmALink
{
    class APP
    {
        public const String NAME = "DCmA Link";
        public const String VERSION = "1.02";
    }
}
