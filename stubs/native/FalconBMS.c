/* Stand-in for the simulator's program: built as "Falcon BMS" so that a process of that name runs
   (the plug-in's running checks); it only waits until it is stopped, or for the seconds given. */
#include <stdlib.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    long seconds = argc > 1 ? atol(argv[1]) : 0;
    for (long i = 0; seconds == 0 || i < seconds; i++)
        sleep(1);
    return 0;
}
