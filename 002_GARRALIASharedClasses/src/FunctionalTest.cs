/*
 * Records the outcome of one functional test of a device: the session, operator, measuring devices
 * and device under test, plus two dictionaries keyed by test name, one with OK/NOK/NA results and
 * one with measured values. Lookups return NA or 0 for names never recorded. Three views summarise
 * the results: Status counts every NOK, IsOk skips the AnalogB_3 and Teds tests, and
 * TestResultsForReport drops those two and folds the black and red jack tests into one entry each.
 */
using System;
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public class FunctionalTest
    {
		/// <summary>
		/// NA is -1, so it maps to -1 in TestResultToBit, and it is what GetTestResult returns for
		/// an unknown name.
		/// </summary>
		public enum TestResult { NOK = 0, OK = 1, NA = -1 };

        private int m_sessionId;
        private ExtranetContact m_Operator;
        private MeasuringDevice m_MultimeterDevice;
        private MeasuringDevice m_SinutestDevice;
        private GARRALIA270DeviceInfo m_Device;
        private Dictionary<string, TestResult> m_TestResults = new Dictionary<string, TestResult>();
        private Dictionary<string, float> m_TestValues = new Dictionary<string, float>();
        private Boolean m_IsOk;
        private DateTime m_GeneratedOn;

        /// <summary>
        /// Returns 0 for an unknown key, which cannot be told apart from a stored value of 0.
        /// </summary>
        public float GetTestValue(string _key)
        {
            if (m_TestValues.ContainsKey(_key))
                return m_TestValues[_key];
            else
                return 0;
        }

        public TestResult GetTestResult(string _key)
        {
            if (m_TestResults.ContainsKey(_key))
                return m_TestResults[_key];
            else
                return TestResult.NA;
        }

		/// <summary>
		/// Any value other than OK or NOK, including NA, prints as N/A.
		/// </summary>
		public string TestResultToString(TestResult _testResult)
		{
			if (_testResult == TestResult.OK)
				return "OK";
			else if (_testResult == TestResult.NOK)
				return "NOT OK";
			else
				return "N/A";
		}

		public string TestResultToString(bool _testResult)
		{
			if (_testResult)
				return "OK";
			else
				return "NOT OK";
		}

		/// <summary>
		/// The numbers match the enum values, so for the three defined values this equals
		/// (int)_testResult.
		/// </summary>
		public int TestResultToBit(TestResult _testResult)
		{
			if (_testResult == TestResult.OK)
				return 1;
			else if (_testResult == TestResult.NOK)
				return 0;
			else
				return -1;
		}

		/// <summary>
		/// 1 unless some entry is NOK, counting every key including AnalogB_3 and Teds; an empty
		/// dictionary gives 1. So with only Teds NOK, Status is 0 while IsOk is true.
		/// </summary>
		public int Status
		{
			get
			{
				int statusOk = 1;
				foreach (String key in TestResults.Keys)
				{
					if (m_TestResults[key] == TestResult.NOK)
						statusOk = 0;
				}
				return statusOk;
			}
		}

        public int SessionId
        {
            get { return m_sessionId; }
            set { m_sessionId = value; }
        }

        public ExtranetContact Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }
        public GARRALIA270DeviceInfo Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }
        public MeasuringDevice MultimeterDevice
        {
            get { return m_MultimeterDevice; }
            set { m_MultimeterDevice = value; }
        }
        public MeasuringDevice SinutestDevice
        {
            get { return m_SinutestDevice; }
            set { m_SinutestDevice = value; }
        }

        public Dictionary<string, TestResult> TestResults
        {
            get { return m_TestResults; }
            set { m_TestResults = value; }
        }
        /// <summary>
        /// Builds a new dictionary on each read. For each jack, NOK from any of its tests wins; NA
        /// is taken only from AnalogA_2 or AnalogA_3 and only while no NOK has been seen, and a
        /// later NOK still overrides it; a jack with none of its tests present reports OK. Example:
        /// AnalogA_2 NA and US_2 OK give BlackLemo NA, and adding I2C_2 NOK makes it NOK.
        /// </summary>
        public Dictionary<string, TestResult> TestResultsForReport
        {
            get 
            {
                Dictionary<string, TestResult> _TestResults = new Dictionary<string, TestResult>();

                TestResult blackJackResult = TestResult.OK;
                TestResult redJackResult = TestResult.OK;

                foreach (string key in TestResults.Keys)
                {
                    if (key == "AnalogB_3" || key == "Teds")
                    {
                        // don't show AnalogB 3 and Teds tests
                    }
                    else if (key == "AnalogA_2" || key == "AnalogB_2"|| key == "ExtSupplVolt_2" || key == "ExtSensDet_2" || key == "US_2" || key == "I2C_2" || key == "US_4")
                    {
                        // Black Input/Jack OK, NOT OK of NA return if NOT OK encounted.
                        if (TestResults[key] == TestResult.NOK)
                        {
                            blackJackResult = TestResult.NOK;
                        }
						else if (blackJackResult != TestResult.NOK && key == "AnalogA_2" && TestResults[key] == TestResult.NA)
						{
                            blackJackResult = TestResult.NA;
                        }
                        // don't add black jack test results to list, will be added later as one block.
                    }
                    else if (key == "AnalogA_3" || key == "ExtSupplVolt_3" || key == "ExtSensDet_3" || key == "US_3" || key == "I2C_3" || key == "20V_3")
                    {
                        // Red Input/Jack OK, NOT OK or NA return if NOT OK encounted.
                        if (TestResults[key] == TestResult.NOK)
                        {
                            redJackResult = TestResult.NOK;
                        }
						else if (redJackResult != TestResult.NOK && key == "AnalogA_3" && TestResults[key] == TestResult.NA)
						{
                            redJackResult = TestResult.NA;
                        }
                        // don't add red jack test results to list, will be added later as one block.
                    }
                    else
                    {
                        // add other test results.
                        _TestResults.Add(key, TestResults[key]);
                    }
                }
                // These keys are added after the loop, so if TestResults already holds a key named
                // BlackLemo or RedLemo, Add throws ArgumentException.
                _TestResults.Add("BlackLemo", blackJackResult);
                _TestResults.Add("RedLemo", redJackResult);
                return _TestResults;
            }
        }

        public Dictionary<string, float> TestValues
        {
            get { return m_TestValues; }
            set { m_TestValues = value; }
        }

        /// <summary>
        /// Returns false at the first NOK outside AnalogB_3 and Teds; NA counts as a pass, and an
        /// empty dictionary gives true.
        /// </summary>
        public Boolean IsOk
        {
            get 
            {
                foreach (String key in TestResults.Keys)
                {
                    if (key == "AnalogB_3" || key == "Teds")
                    {
                        // don't check AnalogB 3 and Teds tests.
                    }
                    else
                    {
                        if (TestResults[key] == TestResult.NOK)
                        {
                            return false;
                        }
                    }
                }
                
                return true; 
            }
        }

        public DateTime GeneratedOn
        {
            get 
            {
                return m_GeneratedOn; 
            }
            set { m_GeneratedOn = value; }
        }
    }
}
