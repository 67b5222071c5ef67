namespace Peldador.TransApplet80.ImageList80
{
    /**
     *  A cursor over a list of strings: first, next and previous stop at the ends.
    */
    public class ImageList80
    {
        private string[] list;
        private int index = 0;

        public void setList(string[] list1)
        {
            list = list1;
            index = 0;
        }

        public bool getStatus()
        {
            return list != null && list.Length > 0;
        }

        public string getFirst()
        {
            index = 0;
            return list[index];
        }

        public string getNext()
        {
            if (index < list.Length - 1) index++;
            return list[index];
        }

        public string getPrevious()
        {
            if (index > 0) index--;
            return list[index];
        }
    }
}
