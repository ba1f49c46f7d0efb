/*
 * Holds the compensation values for one device as a set of float gain corrections for three
 * amplifier stages, plus a ground-voltage value, a signature byte and calibration dates. It is
 * shaped for XmlSerializer: public read/write properties become XML elements, and [XmlIgnore]
 * keeps the mixer, pot and next-calibration values out of the XML. CalibrationData extends it with
 * record fields.
 */
using System;
using System.Xml.Serialization;

namespace GARRALIA.SharedClasses
{
    public class CompensationInfo
    {
        /// <summary>
        /// Every new instance starts with signature 49; deserializing XML that contains p_signature
        /// overwrites it with the stored byte.
        /// </summary>
        private byte m_signature = 49;

        public byte p_signature
        {
            get { return m_signature; }
            set { m_signature = value; }
        }

        /// <summary>
        /// Because both this field and the property over it are public, XmlSerializer writes the
        /// same value twice, once as m_upperFrequency and once as p_upperFrequency; on reading,
        /// both elements set this one field, so the later one wins.
        /// </summary>
        public int m_upperFrequency;


        public int p_upperFrequency
        {
            get { return m_upperFrequency; }
            set { m_upperFrequency = value; }
        }

        /// <summary>
        /// Stage 1 is kept per channel (three channels, 0 dB and 30 dB each, six values); stages 2
        /// and 3 keep one value per step of 0, 10, 20 and 30 dB, four each.
        /// </summary>
        private float m_Stage1Ch1Amp0dB;

        /// <summary>
        /// XML element names follow the property names, so they start with a lower-case p_stage
        /// even though the fields use Stage.
        /// </summary>
        public float p_stage1Ch1Amp0dB
        {
            get { return m_Stage1Ch1Amp0dB; }
            set { m_Stage1Ch1Amp0dB = value; }
        }
        
        private float m_Stage1Ch1Amp30dB;

        public float p_stage1Ch1Amp30dB
        {
            get { return m_Stage1Ch1Amp30dB; }
            set { m_Stage1Ch1Amp30dB = value; }
        }

        private float m_Stage1Ch2Amp0dB;

        public float p_stage1Ch2Amp0dB
        {
            get { return m_Stage1Ch2Amp0dB; }
            set { m_Stage1Ch2Amp0dB = value; }
        }

        private float m_Stage1Ch2Amp30dB;

        public float p_stage1Ch2Amp30dB
        {
            get { return m_Stage1Ch2Amp30dB; }
            set { m_Stage1Ch2Amp30dB = value; }
        }

        private float m_Stage1Ch3Amp0dB;

        public float p_stage1Ch3Amp0dB
        {
            get { return m_Stage1Ch3Amp0dB; }
            set { m_Stage1Ch3Amp0dB = value; }
        }

        private float m_Stage1Ch3Amp30dB;

        public float p_stage1Ch3Amp30dB
        {
            get { return m_Stage1Ch3Amp30dB; }
            set { m_Stage1Ch3Amp30dB = value; }
        }

        private float m_Stage2Amp0dB;

        public float p_stage2Amp0dB
        {
            get { return m_Stage2Amp0dB; }
            set { m_Stage2Amp0dB = value; }
        }

        private float m_Stage2Amp10dB;

        public float p_stage2Amp10dB
        {
            get { return m_Stage2Amp10dB; }
            set { m_Stage2Amp10dB = value; }
        }

        private float m_Stage2Amp20dB;

        public float p_stage2Amp20dB
        {
            get { return m_Stage2Amp20dB; }
            set { m_Stage2Amp20dB = value; }
        }

        private float m_Stage2Amp30dB;

        public float p_stage2Amp30dB
        {
            get { return m_Stage2Amp30dB; }
            set { m_Stage2Amp30dB = value; }
        }

        private float m_Stage3Amp0dB;

        public float p_stage3Amp0dB
        {
            get { return m_Stage3Amp0dB; }
            set { m_Stage3Amp0dB = value; }
        }

        private float m_Stage3Amp10dB;

        public float p_stage3Amp10dB
        {
            get { return m_Stage3Amp10dB; }
            set { m_Stage3Amp10dB = value; }
        }

        private float m_Stage3Amp20dB;

        public float p_stage3Amp20dB
        {
            get { return m_Stage3Amp20dB; }
            set { m_Stage3Amp20dB = value; }
        }

        private float m_Stage3Amp30dB;

        public float p_stage3Amp30dB
        {
            get { return m_Stage3Amp30dB; }
            set { m_Stage3Amp30dB = value; }
        }

		private float m_vgnd_0dB;

		public float p_vgnd_0dB
		{
			get { return m_vgnd_0dB; }
			set { m_vgnd_0dB = value; }
		}

        private float m_mixer;
        /// <summary>
        /// Ignored by XmlSerializer, as are p_next_calibration, p_pot1 and p_pot2, so after an XML
        /// round trip these come back as 0 or DateTime.MinValue while p_current_calibration
        /// survives.
        /// </summary>
        [XmlIgnore]
        public float p_mixer
        {
            get { return m_mixer; }
            set { m_mixer = value; }
        }

        private DateTime m_current_calibration;

        public DateTime p_current_calibration
        {
            get { return m_current_calibration; }
            set { m_current_calibration = value; }
        }
        
        private DateTime m_next_calibration;
        
        [XmlIgnore]
        public DateTime p_next_calibration
        {
            get { return m_next_calibration; }
            set { m_next_calibration = value; }
        }
        private int m_pot1;
        [XmlIgnore]
        public int p_pot1
        {
            get { return m_pot1; }
            set { m_pot1 = value; }
        }

        private int m_pot2;
        [XmlIgnore]
        public int p_pot2
        {
            get { return m_pot2; }
            set { m_pot2 = value; }
        }
    }
}
