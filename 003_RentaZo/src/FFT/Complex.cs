/*
 * Mutable complex number that holds its real and imaginary parts as doubles, both zero from the
 * parameterless constructor; it has no arithmetic of its own.
 */
namespace RentaZo.FFT
{
    class Complex
    {
        private double dreal;
        private double dimagine;

        public Complex()
        {
            this.dreal = 0;
            this.dimagine = 0;
        }

        public Complex(double Real, double Imagine)
        {
            this.dreal = Real;
            this.dimagine = Imagine;
        }

        public double Real
        {
            set { this.dreal = value; }
            get { return this.dreal; }
        }

        public double Imagine
        {
            set { this.dimagine = value; }
            get { return this.dimagine; }
        }
    }
}
