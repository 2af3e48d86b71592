namespace NGSolutionGlobals
{
    /// <summary>
    /// A barcode type a rule can match, known by its ADF code.
    /// </summary>
    public class ADFBarcode
    {
        private int _ADFValue;

        public ADFBarcode(int ADFValue)
        {
            _ADFValue = ADFValue;
        }

        public int ADFValue
        {
            get { return _ADFValue; }
        }
    }
}
