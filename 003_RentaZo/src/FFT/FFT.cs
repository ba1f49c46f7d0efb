/*
 * Turns a block of 16-bit samples into a magnitude spectrum and keeps the buffers and scaling
 * values a graph needs to draw it. A constructor sizes all arrays once. The first derives a
 * power-of-two length from a sample count and reads the window type from settings. The second
 * takes the length and window type directly and reads the number of used points from a stored FFT
 * point entry. MakeFFT then fills fFFT, applies the window from Make_Window_Wave, runs
 * Transformation over the complex buffer and writes magnitudes into fFFTResult, updating dMaxAct
 * and the frequency fields. CalPower reads fFFTResult and pDraw afterwards; FFTDb is a separate
 * transform that shares n and nu with BitReverse.
 */
using System;
using System.Drawing;
using RentaZo.Base_Classes;
using RentaZo.SystemConfig;
using RentaZo.SystemReference;

namespace RentaZo.FFT
{
    //Fast Fourier algorithm class
    internal class FFT
    {
        //Member variables
        private int iFFTLength;
        /// <summary>
        /// Number of spectrum bins kept. It equals iFFTLength with the first constructor and
        /// PointLines with the second, and it sizes fFFTResult, FFTAverage, pDraw and pPower.
        /// </summary>
        private int iUsedPoints;
        private double dMaxFreq;
        private double dXUnit;
        private double dXPointLength;
        private double dMaxY;
        /// <summary>
        /// Largest magnitude seen so far. MakeFFT and FFTDb only ever raise it, so it spans every
        /// call on this instance until MaxValue is set.
        /// </summary>
        private double dMaxAct;
        private double dOrigMax;
        /// <summary>
        /// Nothing in this class changes this factor, so XLength equals iUsedPoints.
        /// </summary>
        private int iZoomFactor = 1;
        private string sWindowType = string.Empty;
        /// <summary>
        /// Rebuilt in full by every Make_Window_Wave call, which MakeFFT makes before each
        /// transform.
        /// </summary>
        public double[] fWindow;
        private double[] fFFT;
        private double[] fResult;
        private double[] fFFTResult;
        private double[] FFTAverage;
        private Point[] pDraw;
        private Point[] pPower;
        private Complex[] ToFFT;
        /// <summary>
        /// n and nu are written by FFTDb. BitReverse reads nu, so its results depend on the last
        /// FFTDb call.
        /// </summary>
        private int n;
        private int nu;
        #region Properties
        /// <summary>
        /// Returns the integer sample length widened to double.
        /// </summary>
        public double p_iFFTLenght
        {
            //Retrieve FFT sample number
            get
            {
                return this.iFFTLength;
            }
        }

        public string p_sWindowType
        {
            get
            {
                return this.sWindowType;
            }
        }

        public int XLength
        {
            // Get Line number
            get
            {
                return this.iUsedPoints * iZoomFactor;
            }
        }

        public double MaxFrequency
        {
            //Get Max Xmax
            get
            {
                // The value is divided by 1000 above 1000 Hz: a rate of 44100 gives 44.1. Exactly
                // 1000 stays 1000, and IsUnitInkHz uses the same test, so the number and its unit
                // always agree.
                if (this.dMaxFreq > 1000)
                    return this.dMaxFreq / 1000;
                else
                    return this.dMaxFreq;
            }
        }

        public bool IsUnitInkHz
        {
            get
            {
                if (this.dMaxFreq > 1000)
                    return true;
                else
                    return false;
            }
        }

        public double MaxValue
        {
            //Get max y value
            get
            {
                return this.dMaxAct;
            }
            set
            {
                this.dMaxAct = value;
            }
        }

        #endregion

        //Constructor
        public FFT(int length, int dSampleRate)
        {
            SysConfigBusinessLogic busi_config = new SysConfigBusinessLogic();
            SysRefBusinessLogic busi_sys = new SysRefBusinessLogic();

            //sample number
            if (busi_config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber) != "")
                this.iFFTLength = Convert.ToInt32(busi_config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber));
            else
                this.iFFTLength = 2048;

            // Whatever the setting gave, iFFTLength is replaced below by the smallest power of
            // two, at least 2, not below length. m is ceil(ln length / ln 2), and n starts at 2
            // and doubles m-1 times. Length 3000 gives m 12 and n 4096; length 2048 gives m 11 and
            // n 2048; length 1 gives m 0 and n 2. A length of 0 or less makes the logarithm
            // non-finite, and Convert.ToInt32 throws OverflowException.
            int n, m;
            m = System.Convert.ToInt32(Math.Ceiling(Math.Log(length) / 0.693147181)); // The number of bit
            n = 2;
            for (int i = 1; i < m; i++)
            {
                n = 2 * n;
            }

            //sample number
            this.iFFTLength = n;

            //window function type
            if (busi_config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != "")
                this.sWindowType = busi_config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            else
                this.sWindowType  = "RECTANGLE";

            // Every bin is kept, so MakeFFT returns the full transform, including the upper half
            // that mirrors the lower half for real input.
            iUsedPoints = this.iFFTLength;

            //Memory locations for variables
            fWindow = new double[this.iFFTLength];
            fFFT = new double[this.iFFTLength];
            fResult = new double[this.iFFTLength];
            ToFFT = new Complex[this.iFFTLength];

            fFFTResult = new double[iUsedPoints];
            FFTAverage = new double[iUsedPoints];
            pDraw = new Point[iUsedPoints];
            pPower = new Point[iUsedPoints];

            //Frequency
            dMaxFreq = dSampleRate;

        }//end constructor

        /// <summary>
        /// iNumOfSamples is used as given, with no power-of-two rounding. A length that is not a
        /// power of two makes Transformation return null, and MakeFFT then fails. dMaxFreq stays 0
        /// until MakeFFT runs.
        /// </summary>
        public FFT(int iNumOfSamples, string sWindowFunType)
        {
            this.iFFTLength = iNumOfSamples;
            this.sWindowType = sWindowFunType;

            //Memory locations for variables
            fWindow = new double[this.iFFTLength];
            fFFT = new double[this.iFFTLength];
            fResult = new double[this.iFFTLength];
            ToFFT = new Complex[this.iFFTLength];

            SysRefBusinessLogic busi_sys = new SysRefBusinessLogic();
            // MakeFFT reads the first iUsedPoints transform outputs, so PointLines must not exceed
            // iNumOfSamples.
            FFTPoint objFFTPoint = busi_sys.RetrieveFFTPoint(Convert.ToInt32(this.iFFTLength));
            this.iUsedPoints = Convert.ToInt32(objFFTPoint.PointLines);

            fFFTResult = new double[iUsedPoints];
            FFTAverage = new double[iUsedPoints];
            pDraw = new Point[iUsedPoints];
            pPower = new Point[iUsedPoints];
        }

        // FFT process function
        // Input : Complex[]: Data x, N : The number of Data, Direction -1 : FFT, 1 : Inverse FFT
        public Complex[] Transformation(Complex[] InData, int iSamples, int iDirection)
        {
            int n, nRev, n1, n2, n3, i, j, k, level, temp;
            double x0, arg, c, s, e;
            double tx, ty;
            double wx = 0, wy = 0;

            //DIT-FFT with radix-2

            if (InData == null)
            {
                return null;
            }

            // Rejects any length that is not a power of two. Six samples give temp 3 and n 8, so
            // null is returned; one sample gives n 2 and also null. level ends as log2 of the
            // length, which is the number of butterfly stages.
            temp = Convert.ToInt32(Math.Ceiling(Math.Log(iSamples) / 0.693147181)); // The number of bit
            n = 2;
            level = 1;
            while (level < temp)
            {
                n = 2 * n;
                level++;
            }
            if (n != iSamples)
            {
                return null;
            }

            // Data reordering(Bit-reverse ordered) (I/O reordering)
            nRev = iSamples / 2;
            // j follows the bit-reversed form of i by a reversed-carry increment. Swapping only
            // when i < j exchanges each pair once: for 8 samples that is 1 with 4 and 3 with 6.
            // The last index reverses to itself, so the loop stops one short.
            j = 0;
            for (i = 0; i < iSamples - 1; i++)
            {
                if (i < j)
                {
                    tx = InData[j].Real;
                    ty = InData[j].Imagine;
                    InData[j].Real = InData[i].Real;
                    InData[j].Imagine = InData[i].Imagine;
                    InData[i].Real = tx;
                    InData[i].Imagine = ty;
                }
                k = nRev;
                while (k < j + 1)
                {
                    j = j - k;
                    k = k / 2;
                }
                j = j + k;
            }

            // Butterfly computing
            n1 = 1;
            // At each stage n2 is the distance between butterfly partners and n1 the block size,
            // so 8 samples pass stages with n2 of 1, 2 and 4.
            k = 1;
            while (k <= level)
            {
                n2 = n1;
                n1 *= 2;
                wx = 1;
                wy = 0;
                // The twiddle starts at 1 and is rotated by pi/n2 after each j through the
                // recurrence at the end of the loop, avoiding a Cos and Sin call per butterfly. A
                // negative direction negates s, so the rotation runs the other way.
                arg = 3.141592653589793 / n2;

                c = Math.Cos(arg);
                s = Math.Sin(arg);
                if (iDirection < 0)
                {
                    s = -s;
                }
                for (j = 0; j < n2; j++)
                {
                    i = j;
                    // i starts below n2 and steps by n1, so n3 = i + n2 never passes iSamples - 1.
                    while (i <= iSamples - 1)
                    {
                        n3 = i + n2;
                        tx = InData[n3].Real * wx - wy * InData[n3].Imagine;
                        ty = InData[n3].Imagine * wx + InData[n3].Real * wy;
                        InData[n3].Real = InData[i].Real - tx;
                        InData[n3].Imagine = InData[i].Imagine - ty;
                        InData[i].Real = InData[i].Real + tx;
                        InData[i].Imagine = InData[i].Imagine + ty;
                        i += n1;
                    }
                    x0 = wx * c - wy * s;
                    wy = wy * c + wx * s;
                    wx = x0;
                }
                k++;
            }
            // Normalizing in inverse FFT
            if (iDirection >= 1)
            {
                // Only a direction of 1 or more divides every output by the length: 8 samples give
                // e 0.125. A direction of 0 neither negates s nor normalizes.
                e = 1d / iSamples;
                for (i = 0; i < iSamples; i++)
                {
                    InData[i].Real = InData[i].Real * e;
                    InData[i].Imagine = InData[i].Imagine * e;
                }
            }

            // The input array itself is returned after in-place changes, so the caller's array now
            // holds the transform.
            return InData;
        }

        //Make window wave function
        public void Make_Window_Wave(string Window_Type)
        {
            int i;
            int N = this.iFFTLength;
            // Computed in float. i * dum1 runs from 0 at the first index to 1 at the last, so each
            // window is symmetric across the block. One sample gives an infinite float, not an
            // exception.
            float dum1 = 1.0f / (this.iFFTLength - 1);
            // Matching is exact and case-sensitive; any other name falls to the default case,
            // which builds the HANNING shape.
            switch (Window_Type)
            {
                case "RECTANGLE":
                    {
                        for (i = 0; i < N; i++)

                            fWindow[i] = 1.0;
                        break;
                    }
                case "HANNING":
                    {
                        for (i = 0; i < N; i++)
                            fWindow[i] = 0.5f * (1 - (float)Math.Cos(2 * Math.PI * i * dum1));
                        break;
                    }
                case "HAMMING":
                    {
                        for (i = 0; i < N; i++)
                            fWindow[i] = 0.54f - 0.46f * (float)Math.Cos(2 * Math.PI * i * dum1);
                        break;
                    }
                case "BLACKMAN":
                    {
                        for (i = 0; i < N; i++)
                            fWindow[i] = 0.42f - 0.5f * (float)Math.Cos(2 * Math.PI * i * dum1) + 0.08f * (float)Math.Cos(4 * Math.PI * i * dum1);
                        break;
                    }
                // Since sin(x - pi/2) equals -cos x, this gives the HANNING values up to float
                // rounding.
                case "RAISED_SIN":

                    for (i = 0; i < N; i++)
                        fWindow[i] = 0.5f * (1 + (float)Math.Sin(2 * Math.PI * (float)i * dum1 - Math.PI / 2));

                    break;

                // Rises over the first half and falls over the second. For N 4 this gives 0,
                // 0.667, 0.667 and 0.
                case "TRIANGLE":
                    {
                        for (i = 0; i < N / 2; i++)
                            fWindow[i] = 2.0f * i / (N - 1);

                        for (; i < N; i++)
                            fWindow[i] = 2 - 2.0f * i / (N - 1);
                        break;
                    }
                default:
                    {
                        for (i = 0; i < N; i++)
                            fWindow[i] = 0.5f * (1 - (float)Math.Cos(2 * Math.PI * i * dum1));
                        break;
                    }
            }//end switch
        }

        //Fast Fourier transform
        public double[] MakeFFT(short[] WaveData, double dSampleRate, bool IsLogConvert)
        {
            int mode = WaveData.Length % iFFTLength;
            int iRepeat = WaveData.Length / iFFTLength;
            if (mode > 0) iRepeat++;

            //Currently we cutt off the waveform if it has more samples than 2048.
            iRepeat = 1;

            Array.Clear(fFFTResult, 0, fFFTResult.Length);

            for (int i = 0; i < iRepeat; i++)
            {

                // Missing samples become zeros: 1500 samples in a 2048 block leave 548 zeros at
                // the end.
                for (int j = 0; j < iFFTLength; j++)
                {
                    if (j + (i * iFFTLength) >= WaveData.Length)
                    {
                        fFFT[j] = (double)0;
                    }
                    else
                    {
                        fFFT[j] = WaveData[j + (i * iFFTLength)];
                    }
                }

                Make_Window_Wave(sWindowType);
                // Multiply wave with window
                for (int k = 0; k < iFFTLength; k++)
                {
                    fResult[k] = fFFT[k] * fWindow[k];
                }

                //Fast Fourier Transform
                for (int k = 0; k < iFFTLength; k++)
                {
                    Complex temp = new Complex();
                    temp.Real = fResult[k];
                    temp.Imagine = (double)0;
                    ToFFT[k] = temp;
                }

                Complex[] result;
                // A direction of 1 keeps the positive sine and scales every output by
                // 1/iFFTLength. ToFFT is changed in place, and result refers to that same array.
                result = Transformation(ToFFT, iFFTLength, 1);

                float tReal = 0;
                for (int y = 0; y < iUsedPoints; y++)
                {
                    tReal = (float)Math.Sqrt(result[y].Real * result[y].Real + result[y].Imagine * result[y].Imagine);
                    // dB relative to 0.000001: a magnitude of 1 gives 120 and 0.000001 gives 0.
                    // Smaller magnitudes give negative values, and 0 gives negative infinity; both
                    // are clamped to 0 on the next line.
                    if (IsLogConvert) tReal = (float)(20 * Math.Log10(tReal / 0.000001));
                    if (tReal < 0) tReal = 0;
                    // fFFTResult is cleared at the start of each call, so values from earlier
                    // calls on the same instance are not carried over.
                    fFFTResult[y] += tReal;

                    if (tReal > dMaxAct) dMaxAct = tReal;
                }

                // The running maximum is truncated to int before rounding, and dOrigMax keeps that
                // rounded value.
                dMaxY = BLShared.RoundToFD((int)dMaxAct);
                dOrigMax = dMaxY;

                //Frequency
                dMaxFreq = dSampleRate;
                // Bin spacing: 8000 samples per second over 2048 used points gives 3.90625.
                dXUnit = dSampleRate / (double)iUsedPoints;
                dXPointLength = (dMaxFreq / iUsedPoints) / (dMaxFreq / iUsedPoints);
            }

            return fFFTResult;
        }

        public double CalPower(int iStart, int iEnd)
        {
            int start = 0;
            int end = 0;
            double temp = 0;


            // start is the first bin whose pDraw X reaches iStart. If none does, it stays 0.
            for (int i = 0; i < iUsedPoints; i++)
            {
                if (iStart == pDraw[i].X || iStart < pDraw[i].X)
                {
                    start = i;
                    break;
                }
            }

            // An iEnd at or past the last point's X clamps to the final bin; otherwise the first
            // bin reaching iEnd is used.
            if (iEnd >= pDraw[iUsedPoints - 1].X)
                end = iUsedPoints - 1;
            else
            {
                for (int i = 0; i < iUsedPoints; i++)
                {
                    if (iEnd == pDraw[i].X || iEnd < pDraw[i].X)
                    {
                        end = i;
                        break;
                    }
                }
            }

            // Summing squares of fFFTResult makes the result the root mean square of bins start to
            // end inclusive.
            for (int j = start; j <= end; j++)
            {
                temp += fFFTResult[j] * fFFTResult[j];
            }
            // Example: start 10 and end 20 add 11 squared values and divide by 11. When both fall
            // on one index the single squared value is divided by 1.
            temp = temp / (end - start + 1);

            return Math.Sqrt(temp);
        }

        //Bit-Reverse
        int BitReverse(int j)
        {
            int j2;
            int j1 = j;
            int k = 0;
            // Reverses the low nu bits of j: with nu 3, j 1 (001) gives 4 (100) and j 6 (110)
            // gives 3 (011).
            for (int i = 1; i <= nu; i++)
            {
                j2 = j1 / 2;
                k = 2 * k + j1 - 2 * j2;
                j1 = j2;
            }
            return k;
        }//end BitReverse


        //Fast Fourier Transform
        public double[] FFTDb(ref double[] x, int length)
        {
            // The size comes from x.Length and x is only read. nu is log2 truncated by the int
            // cast, so the butterflies assume a power-of-two length.
            n = x.Length;
            nu = (int)(Math.Log(n) / Math.Log(2));
            int n2 = n / 2;
            int nu1 = nu - 1;
            double[] xre = new double[n];
            double[] xim = new double[n];
            double[] result = new double[n2];

            double tr, ti, p, arg, c, s;

            for (int i = 0; i < n; i++)
            {
                xre[i] = x[i]; xim[i] = 0.0f;
            }
            int i1 = 0;
            // Each pass halves n2 and lowers the shift nu1. The twiddle angle comes from the
            // bit-reversed block index, which leaves the output in bit-reversed order for the swap
            // loop below.
            for (int k = 1; k <= nu; k++)
            {
                while (i1 < n)
                {
                    for (int l = 1; l <= n2; l++)
                    {
                        p = BitReverse(i1 >> nu1);
                        arg = 2 * (double)Math.PI * p / n;
                        c = (double)Math.Cos(arg);
                        s = (double)Math.Sin(arg);
                        tr = xre[i1 + n2] * c + xim[i1 + n2] * s;
                        ti = xim[i1 + n2] * c - xre[i1 + n2] * s;
                        xre[i1 + n2] = xre[i1] - tr; xim[i1 + n2] = xim[i1] - ti;
                        xre[i1] += tr; xim[i1] += ti;
                        i1++;
                    }
                    i1 += n2;
                }
                i1 = 0;
                nu1--;
                n2 /= 2;
            }

            for (int i = 0; i < n; i++)
            {
                int j = BitReverse(i);
                if (j > i)
                {
                    tr = xre[i];
                    ti = xim[i];
                    xre[i] = xre[j];
                    xim[i] = xim[j];
                    xre[j] = tr;
                    xim[j] = ti;
                }
            }

            //Get Result value
            for (int i = 0; i < n / 2; i++)
            {
                // Only the first n/2 bins are returned, each magnitude divided by n/2: 8 samples
                // give a divisor of 4. Each value also raises dMaxAct.
                result[i] = Math.Sqrt((xre[i] * xre[i]) + (xim[i] * xim[i]));
                result[i] = result[i] / (n / 2d);
                if (result[i] > dMaxAct) dMaxAct = result[i];
            }
            return result;

        }//end FFTdb

    }
}
