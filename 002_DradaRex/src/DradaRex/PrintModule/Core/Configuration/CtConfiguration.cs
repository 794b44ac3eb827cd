/*
 * Holds the settings for one configured module: the constructor derives the read, write, respond
 * and transaction timeouts from a single collector frequency and stores the hardware string, link
 * and settings objects it is given. Those derived values are read-only afterwards. PaymentTypes,
 * Mode, IsEnabled and TransactionTimeout are mutable and are left at their defaults (null, default
 * enum value, false) until a caller assigns them.
 */
namespace DradaRex.PrintModule.Core.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;

    using DradaRex.Constants.Enums;

    internal class CtConfiguration
    {
        /// <summary>
        /// Keyed by byte. Stays null until the setter is called, because the constructor never
        /// fills it.
        /// </summary>
        private Dictionary<byte, PaymentTypeEnum> paymentTypes;

        public Dictionary<byte, PaymentTypeEnum> PaymentTypes
        {
            get
            {
                return this.paymentTypes;
            }

            set
            {
                this.paymentTypes = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it holds the default value of CtMode until assigned.
        /// </summary>
        public CtMode Mode { get; set; }

        private bool isEnabled;

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                this.isEnabled = value;
            }
        }

        /// <summary>
        /// Starts equal to ReadTimeout but, unlike it, can be changed later without affecting the
        /// other timeouts.
        /// </summary>
        private TimeSpan transactionTimeout;

        /// <summary>
        /// Таймаут ожидания отклика от COM-порта
        /// </summary>
        public TimeSpan TransactionTimeout
        {
            get
            {
                return this.transactionTimeout;
            }
            set
            {
                this.transactionTimeout = value;
            }
        }

        private readonly TimeSpan readTimeout;

        private readonly TimeSpan writeTimeout;

        private readonly TimeSpan respondTimeout;

        private readonly string hardware;

        private readonly UpdatableSettings updatableSettings;

        private readonly string commonLink;

        public TimeSpan ReadTimeout
        {
            get
            {
                return this.readTimeout;
            }
        }

        public TimeSpan WriteTimeout
        {
            get
            {
                return this.writeTimeout;
            }
        }

        public TimeSpan RespondTimeout
        {
            get
            {
                return this.respondTimeout;
            }
        }

        public ProxyConfiguration Sbrf { get; private set; }

        public string Hardware
        {
            get
            {
                return this.hardware;
            }
        }

        /// <summary>
        /// Returns the same UpdatableSettings reference that was passed to the constructor, so
        /// changes made through it are seen by every holder of that reference.
        /// </summary>
        public UpdatableSettings SbrfCt
        {
            get
            {
                return this.updatableSettings;
            }
        }

        public string CommonLink
        {
            get { return this.commonLink; }
        }

        public CtConfiguration(string commonLink, TimeSpan collectorFrequency, ProxyConfiguration sbrf, string hardware, UpdatableSettings updatableSettings)
        {
            // The chained assignment gives both fields the same value, e.g. a collectorFrequency
            // of 2 s makes ReadTimeout and TransactionTimeout both 2 s.
            this.readTimeout = this.transactionTimeout = collectorFrequency;
            // Write and respond get half as much time again: 2 s (20,000,000 ticks) × 1.5 =
            // 30,000,000 ticks = 3 s, with any fractional tick dropped by the cast to long.
            this.respondTimeout = this.writeTimeout = new TimeSpan((long)(collectorFrequency.Ticks * 1.5));
            this.updatableSettings = updatableSettings;
            this.hardware = hardware;
            this.Sbrf = sbrf;
            this.commonLink = commonLink;
        }
    }
}
