/*
 * Holds four values (two object references, an unsigned integer and a signed integer) behind
 * read-write properties that store and return them unchanged, with no checks or side effects.
 * Until a setter runs, the references stay null and both numbers stay zero.
 */
using System;

namespace Mivoza.Pdf.Pcl
{
    internal class AssemblyLoader
    {
        private ConfigProvider activeValues;
        private ActivatorService lastUri;
        private uint activeGenerator;
        private int nameCollection;

        /// <summary>
        /// The body is empty, so every property keeps its default value until it is assigned.
        /// </summary>
        internal AssemblyLoader()
        {
        }

        internal ConfigProvider OrderDrive
        {
            get
            {
                return this.activeValues;
            }
            set
            {
                this.activeValues = value;
            }
        }

        internal ActivatorService ChangeToolbar
        {
            get
            {
                return this.lastUri;
            }
            set
            {
                this.lastUri = value;
            }
        }

        /// <summary>
        /// Unsigned, so the stored value ranges from 0 to 4294967295 and can never be negative.
        /// </summary>
        internal uint InsertClient
        {
            get
            {
                return this.activeGenerator;
            }
            set
            {
                this.activeGenerator = value;
            }
        }

        internal Int32 CheckQueue
        {
            get
            {
                return this.nameCollection;
            }
            set
            {
                this.nameCollection = value;
            }
        }
    }
}
