/*
 * Wraps a status code. then runs its action only when the code is 200 and returns the same object,
 * so Catch can be chained to run only otherwise.
 */
using System;

namespace Belvoro.common
{
    class axios
    {
        public int Number;
		public axios(int number)
        {
            Number = number;
        }

        public axios then(Action action)
        {
            if (Number == 200)
            {
                action();
            }
            return this;
        }

        public void Catch(Action Catch)
        {
            if (Number != 200)
            {
                Catch();
            }
        }
    }
}
