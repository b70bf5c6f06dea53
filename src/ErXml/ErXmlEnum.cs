/*
 * Defines the short-typed code tables of the ErXml binary format: value data types, file kinds,
 * parameter tags, event attributes, R-wave labels, alarm severities, measurement kinds, modes and
 * states, and CPR protocols. Every member has an explicit value, so reordering members changes
 * nothing, but changing a value changes which member a stored code maps to. Each enum given hex
 * codes keeps them under its own high byte (0x5c, 0x24, 0x40, 0x1f, 0x50, 0x4c, 0x54), so no code
 * is shared between those enums. The enums numbered from 0 do overlap with each other. All codes
 * are non-negative, so they fit the short underlying type without wrapping.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <summary>
    /// Value type tags run from 0x5c00 to 0x5c06 with no gaps. Each tag is below 0x8000, so the
    /// unchecked cast leaves its value unchanged.
    /// </summary>
    enum ErXmlDataType : short
    {
        Int16 = unchecked((short)0x5c00),
        Int32 = unchecked((short)0x5c01),
        Int64 = unchecked((short)0x5c02),
        Bool = unchecked((short)0x5c03),
        AString = unchecked((short)0x5c04),
        UString = unchecked((short)0x5c05),
        Fixed3 = unchecked((short)0x5c06)
    }

    /// <summary>
    /// File kinds are the plain integers 0 to 4, so Index is also default(ErXmlFileType). A short
    /// outside 0 to 4 still casts to this type but matches no named member, so a switch over it
    /// reaches its default branch.
    /// </summary>
    enum ErXmlFileType : short
    {
        Index = 0x00,
        Events = 0x01,
        Waveforms = 0x02,
        Audio = 0x03,
        Trends = 0x04
    }



    /// <summary>
    /// Parameter tags run from 0x2400 (adjuncts) to 0x24c2 (phase2Interval), and every code in
    /// between is used exactly once. A new tag needs a code that is not yet taken; the first free
    /// one after this block is 0x24c3. default(ErXmlParamType) is 0, which matches no member.
    /// </summary>
    enum ErXmlParamType : short
    {
        adjuncts = unchecked((short)0x2400),
        aedOperator = unchecked((short)0x2401),
        age = unchecked((short)0x2402),
        alarmSeverity = unchecked((short)0x2403),
        alarmSource = unchecked((short)0x2404),
        bp = unchecked((short)0x2405),
        breathing = unchecked((short)0x2406),
        caption = unchecked((short)0x2407),
        comment = unchecked((short)0x2408),
        dateTime = unchecked((short)0x2409),
        deviceOnTime = unchecked((short)0x240a),
        dose = unchecked((short)0x240b),
        drug = unchecked((short)0x240c),
        ecgLead = unchecked((short)0x240d),
        extPaddles = unchecked((short)0x240e),
        energy = unchecked((short)0x240f),
        error = unchecked((short)0x2410),
        etco2 = unchecked((short)0x2411),
        gain = unchecked((short)0x2412),
        hr = unchecked((short)0x2413),
        hrHiLimit = unchecked((short)0x2414),
        hrLowLimit = unchecked((short)0x2415),
        intPaddles = unchecked((short)0x2416),
        manualOperator = unchecked((short)0x2417),
        measMode = unchecked((short)0x2418),
        measPeriod = unchecked((short)0x2419),
        motorResp = unchecked((short)0x241a),
        nbp = unchecked((short)0x241b),
        oxygen = unchecked((short)0x241c),
        pacingOutput = unchecked((short)0x241d),
        pacingRate = unchecked((short)0x241e),
        pacingMode = unchecked((short)0x241f),
        pads = unchecked((short)0x2420),
        peakCurrent = unchecked((short)0x2421),
        ptImpedance = unchecked((short)0x2422),
        pulseRate = unchecked((short)0x2423),
        pupils = unchecked((short)0x2424),
        pvcHiLimit = unchecked((short)0x2425),
        pvcLowLimit = unchecked((short)0x2426),
        pvcRate = unchecked((short)0x2427),
        responderInCharge = unchecked((short)0x2428),
        responderName = unchecked((short)0x2429),
        responseTitle = unchecked((short)0x242a),
        responseUnit = unchecked((short)0x242b),
        respRate = unchecked((short)0x242c),
        reviewerName = unchecked((short)0x242d),
        reviewTitle = unchecked((short)0x242e),
        shockIndex = unchecked((short)0x242f),
        skinCond = unchecked((short)0x2430),
        spo2 = unchecked((short)0x2431),
        verbalResp = unchecked((short)0x2432),
        fileName = unchecked((short)0x2433),
        nbpLowLimit = unchecked((short)0x2434),
        nbpHiLimit = unchecked((short)0x2435),
        spo2LowLimit = unchecked((short)0x2436),
        spo2HiLimit = unchecked((short)0x2437),
        etco2LowLimit = unchecked((short)0x2438),
        etco2HiLimit = unchecked((short)0x2439),
        mode = unchecked((short)0x243a),
        pauseProtocol = unchecked((short)0x243b),
        pauseNSASmart = unchecked((short)0x243c),
        pauseNSAStandard = unchecked((short)0x243d),
        pauseSmart = unchecked((short)0x243e),
        pulseRateLowLimit = unchecked((short)0x243f),
        pulseRateHiLimit = unchecked((short)0x2440),
        awrrLowLimit = unchecked((short)0x2441),
        awrrHiLimit = unchecked((short)0x2442),
        apneaLimit = unchecked((short)0x2443),
        eventName = unchecked((short)0x2444),
        ptAdult = unchecked((short)0x2445),
        ptPediatric = unchecked((short)0x2446),
        ptPaced = unchecked((short)0x2447),
        ptNonPaced = unchecked((short)0x2448),
        ptMale = unchecked((short)0x2449),
        ptFemale = unchecked((short)0x244a),
        ptNameLast = unchecked((short)0x244b),
        ptNameFirst = unchecked((short)0x244c),
        ptId = unchecked((short)0x244d),
        scenario = unchecked((short)0x244e),
        useCount = unchecked((short)0x244f),

        /// <summary>
        /// The three ecg12Lead tags continue the sequence directly after useCount (0x244f), at
        /// 0x2450 to 0x2452.
        /// </summary>
        ecg12LeadReceivingSite = unchecked((short)0x2450),
        ecg12LeadSiteType = unchecked((short)0x2451),
        ecg12LeadSiteDetails = unchecked((short)0x2452),

        compRate = unchecked((short)0x2453), // compression rate as measured by hand
        ventRate = unchecked((short)0x2454), // ventilation rate as measured by hand

        compDepth = unchecked((short)0x2455), // compression depth in mm
        compUndershootDepth = unchecked((short)0x2456), // undershoot in cm
        compDepthAccuracyQuestionable = unchecked((short)0x2457),
        compPeakForce = unchecked((short)0x2458),
        compReleaseForce = unchecked((short)0x2459),
        compDutyCycle = unchecked((short)0x245A),
        compDutyCycleValid = unchecked((short)0x245B),
        compLeaning = unchecked((short)0x245C),
        compLeadingSlopeTime = unchecked((short)0x245D),
        compTrailingSlopeTime = unchecked((short)0x245E),
        compTime = unchecked((short)0x245F),
        compForceUnits = unchecked((short)0x2460),
        compDepthUnits = unchecked((short)0x2461),

        ventInflationTime = unchecked((short)0x2462),
        ventNoFlowTime = unchecked((short)0x2463),
        ventRawVolumeZ = unchecked((short)0x2464),
        ventVolumeZ = unchecked((short)0x2465),
        ventVolumeUnits = unchecked((short)0x2466),

        inactivityTime = unchecked((short)0x2467),

        measLabel = unchecked((short)0x2468),

        ibpSourceNum = unchecked((short)0x2469),        // number of [1,2]
        ibpLowLimit = unchecked((short)0x246A),
        ibpHiLimit = unchecked((short)0x246B),
        ibpCalFactor = unchecked((short)0x246C),

        tempLowLimit = unchecked((short)0x246D),
        tempHiLimit = unchecked((short)0x246E),
        cpp = unchecked((short)0x246F), // value of CPP
        cppLowLimit = unchecked((short)0x2470),
        cppHiLimit = unchecked((short)0x2471),

        sourceChannel = unchecked((short)0x2472), // which source it is, in number of 1, 2, 3, 4
        sourceLabel = unchecked((short)0x2473), // measurement label of source, e.g. P1, ABP
        temperature = unchecked((short)0x2474), // temperature value in the unit attribute

        ventDelayTime = unchecked((short)0x2475), // time elapsed from the end of last ventilation to the start of following compression
        compDelayTime = unchecked((short)0x2476), // time elapsed from the end of last compression to the start of following ventilation
        status = unchecked((short)0x2477),      // event status
        sampleCount = unchecked((short)0x2478),     // number of data points

        /// <summary>
        /// onCharger through TestMode (0x2479 to 0x247d) share their names with the last four
        /// MonitorMode members. The numbers differ, though: MonitorMode.onCharger is ordinal 5,
        /// while this tag is 0x2479. Converting between the two enums therefore has to match names,
        /// not cast values.
        /// </summary>
        onCharger = unchecked((short)0x2479),
        inAir = unchecked((short)0x247a),
        onBody = unchecked((short)0x247b),
        onTester = unchecked((short)0x247c),
        TestMode = unchecked((short)0x247d),
        chargerStatus = unchecked((short)0x247e),

        sampleIndex = unchecked((short)0x247f),    // used to associate activity to obseq; useful for Timestamp filtering

        oSampleIndex = unchecked((short)0x2480),    // Original sample index. Required for Freeform Sample labels

        timeMsec = unchecked((short)0x2481),        // device time in msec

        sampleOffset = unchecked((short)0x2482),   // offset time in msec between impedance sample and obseq 

        // 12Lead ECG
        route = unchecked((short)0x2483),
        pps1s2 = unchecked((short)0x2484),
        pps1s3 = unchecked((short)0x2485),
        pprld = unchecked((short)0x2486),
        flags = unchecked((short)0x2487),
        score = unchecked((short)0x2488),
        startTime = unchecked((short)0x2489),
        endTime = unchecked((short)0x248A),
        compInactivity = unchecked((short)0x248B),

        compCount = unchecked((short)0x248C),
        compCorrectReleaseCount = unchecked((short)0x248D),
        compAdequateDepthCount = unchecked((short)0x248E),
        compAdequateRateCount = unchecked((short)0x248F),
        compWithRateInfo = unchecked((short)0x2490),
        errorIndex = unchecked((short)0x2491),
        postInfo = unchecked((short)0x2492),
        errorInfo = unchecked((short)0x2493),

        reviewerDept = unchecked((short)0x2494),

        gcsTotal = unchecked((short)0x2495),

        gauge = unchecked((short)0x2496),

        responderType = unchecked((short)0x2497),

        ioSite = unchecked((short)0x2498),

        ivSite = unchecked((short)0x2499),

        ioGauge = unchecked((short)0x249A),

        labSampleType = unchecked((short)0x249B),

        /// <summary>
        /// The NBP parts are not adjacent: nbpS is 0x24a3, nbpM is 0x24a0 and nbpD is 0x249C. They
        /// cannot be reached by offsetting from one another. By contrast, bpS, bpM and bpD below
        /// are consecutive, 0x249D to 0x249F.
        /// </summary>
        nbpD = unchecked((short)0x249C), // nbp diastolic

        bpS = unchecked((short)0x249D), // bpS bp systolic
        bpM = unchecked((short)0x249E), // bpM bp mean
        bpD = unchecked((short)0x249F), // bpD bp diastolic

        nbpM = unchecked((short)0x24a0), // nbpM nbp mean

        timeChangedFrom = unchecked((short)0x24a1),// timeChangedFrom last timestamp time for detecting user time change

        unit = unchecked((short)0x24a2),// unit measurement unit
        nbpS = unchecked((short)0x24a3), // nbpS nbp systolic
        nbpTime = unchecked((short)0x24a4),  // NBP measurement time in seconds

        duration = unchecked((short)0x24a5),

        connectorType = unchecked((short)0x24a6),

        drugFluid = unchecked((short)0x24a7),       // type of drug fluid

        administeredBy = unchecked((short)0x24a8),  // who administer the drug

        pacingCurrent = unchecked((short)0x24a9),    // PacingCurrent

        destinationName = unchecked((short)0x24aa),

        ventDetectedDuringCompression = unchecked((short)0x24ab),

        ventDetectedLowImpChange = unchecked((short)0x24ac),

        compPeakForceAboveSufficient = unchecked((short)0x24ad),

        bufferNumber = unchecked((short)0x24ae),

        ltadResult = unchecked((short)0x24af),

        ltadMargin = unchecked((short)0x24b0),

        dqaResult = unchecked((short)0x24b1),

        dqazrMag = unchecked((short)0x24b2),

        /// PacerStatus is a bit field that contains status from the pacer back to the AED, defined as follows:
        /// Bit 0 - Pacer Calibration Bit
        /// Bit 1 - External Pulse Bit
        /// Bit 2 - Patient Mode Bit
        /// Bit 3 - Spare
        pacerStatus = unchecked((short)0x24b3), 

        /// <summary>
        /// The bit layout described above belongs to pacerStatus only. pasError is a separate tag
        /// that follows it at 0x24b4.
        /// </summary>
        pasError = unchecked((short)0x24b4), // PasError

        ecgBandwithDisplay = unchecked((short)0x24b5), // Display Bandwidth

        ecgBandwidthStorage = unchecked((short)0x24b6), // Storage Bandwidth

        reason = unchecked((short)0x24b7),	// reason

        chargeTime = unchecked((short)0x24b8),  // charge time for RTO test

        testResult = unchecked((short)0x24b9),	// redundancy test result

        nbpSchedule = unchecked((short)0x24ba),  // NBP schedule

        ptUnknown = unchecked((short)0x24bb),

        pulseWidth = unchecked((short)0x24bc),

      	ptImpedanceReal = unchecked((short)0x24bd),
		ptImpedanceImag = unchecked((short)0x24be),
		ptImpedanceRatio = unchecked((short)0x24bf),	
		
		peakVoltage = unchecked((short)0x24c0),	
		phase1Interval = unchecked((short)0x24c1),	
		phase2Interval = unchecked((short)0x24c2)
    }

    /// <summary>
    /// Event attribute tags take 0x4000 to 0x4009 and then 0x4010. A stored code from 0x400a to
    /// 0x400f casts to a value that matches no named member.
    /// </summary>
    enum ErXmlEventAttr : short
    {
        erx_msecs = unchecked((short)0x4000),
        erx_caption = unchecked((short)0x4001),
        erx_srcNum = unchecked((short)0x4002),
        erx_measLabel = unchecked((short)0x4003),
        erx_label = unchecked((short)0x4004),
        erx_cid = unchecked((short)0x4005),
        erx_source = unchecked((short)0x4006),
        erx_continuous = unchecked((short)0x4007),
        erx_measUnits = unchecked((short)0x4008),
        erx_alarmsOn = unchecked((short)0x4009),
        /// <summary>
        /// erx_measPrecision is written as 0x4010, not as the next code after erx_alarmsOn
        /// (0x4009). A new attribute therefore has to choose its code explicitly instead of
        /// following the sequence.
        /// </summary>
        erx_measPrecision = unchecked((short)0x4010)
    }

    /// <summary>
    /// R-wave label codes run from 0x1f00 (N) to 0x1f0b (DR) with no gaps. The trailing comma after
    /// DR is allowed by C# and adds no member.
    /// </summary>
    enum ErXmlRWaveLabelType : short
    {
        N = unchecked((short)0x1f00),
        V = unchecked((short)0x1f01),
        P = unchecked((short)0x1f02),
        PS = unchecked((short)0x1f03),
        L = unchecked((short)0x1f04),
        A = unchecked((short)0x1f05),
        Q = unchecked((short)0x1f06),
        I = unchecked((short)0x1f07),
        M = unchecked((short)0x1f08),
        S = unchecked((short)0x1f09),
        DP = unchecked((short)0x1f0a),
        DR = unchecked((short)0x1f0b),
    }

    /// <summary>
    /// Severities use the plain values 0, 1 and 2 rather than tagged codes. Because SeverityRed is
    /// 0, it is also the value held by an uninitialized field of this type.
    /// </summary>
    enum ErXmlAlarmSeverityType : short
    {
        SeverityRed = 0,
        SeverityYellow = 1,
        SeverityInop = 2
    }

    /// <summary>
    /// Measurement component codes run from 0x5000 to 0x5005. The three parts of a reading such as
    /// nbp take the consecutive codes 0x5001 (systolic), 0x5002 (diastolic) and 0x5003 (mean).
    /// </summary>
    enum ErXmlMeasType : short
    {
        singleValue = unchecked((short)0x5000), // e.g., hr
        systolic = unchecked((short)0x5001),     // e.g., nbp
        diastolic = unchecked((short)0x5002),    // e.g., nbp
        mean = unchecked((short)0x5003),         // e.g., nbp
        min = unchecked((short)0x5004),
        max = unchecked((short)0x5005)
    }

    /// <summary>
    /// Mode codes run from 0x4c00 to 0x4c02. default(ErXmlMeasModeType) is 0, which matches none of
    /// them, so an unset field is not read as manual.
    /// </summary>
    enum ErXmlMeasModeType : short
    {
        manual = unchecked((short)0x4c00),
        periodic = unchecked((short)0x4c01),
        continuous = unchecked((short)0x4c02)
    }

    /// <summary>
    /// State codes run from 0x5400 to 0x540d with no gaps, 14 members in all. Valid sits at the
    /// base code, so an unset field (0) is not Valid.
    /// </summary>
    enum ErXmlMeasStateType : short
    {
        Valid = unchecked((short)0x5400),
        Invalid = unchecked((short)0x5401),
        Questionable = unchecked((short)0x5402),
        Unavailable = unchecked((short)0x5403),

        CalibrationOngoing = unchecked((short)0x5404),

        TestData = unchecked((short)0x5405),
        DemoData = unchecked((short)0x5406),
        ValidatedData = unchecked((short)0x5407),
        EarlyIndication = unchecked((short)0x5408),
        MeasurementOngoing = unchecked((short)0x5409),
        MeasurementAlDerInh = unchecked((short)0x540a),
        MeasurementWedgeDetected = unchecked((short)0x540b),
        MeasurmentInAlarm = unchecked((short)0x540c),
        MeasurmentAlInhibited = unchecked((short)0x540d)
    }

    /// <summary>
    /// The protocol is stored as 0 or 1. CompressionAndVentilation is 0, so it is also the value an
    /// uninitialized field of this type holds.
    /// </summary>
    enum ErXmlCprProtocolType : short
    {
        CompressionAndVentilation = 0,
        CompressionOnly = 1
    }
}
