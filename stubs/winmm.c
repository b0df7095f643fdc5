/* Stand-in for Windows' winmm.dll multimedia timers (timeSetEvent/timeKillEvent),
   built as libwinmm.so for Mono's DllImport("winmm.dll"). */
#define _POSIX_C_SOURCE 200809L
#include <pthread.h>
#include <stdlib.h>
#include <time.h>

#define TIME_PERIODIC 1

typedef void (*timer_cb)(unsigned int id, unsigned int msg, unsigned int *user,
                         unsigned int dw1, unsigned int dw2);

struct timer {
    unsigned int id;
    unsigned int delay;     /* ms, at least 1 */
    int periodic;
    int stop;               /* set by timeKillEvent, guarded by lock */
    timer_cb cb;
    unsigned int user;      /* our copy of the caller's *user */
    struct timer *next;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct timer *timers;
static unsigned int last_id;

static int stopped(struct timer *t)
{
    int s;
    pthread_mutex_lock(&lock);
    s = t->stop;
    pthread_mutex_unlock(&lock);
    return s;
}

static void add_ms(struct timespec *ts, unsigned int ms)
{
    ts->tv_sec += ms / 1000;
    ts->tv_nsec += (long)(ms % 1000) * 1000000L;
    if (ts->tv_nsec >= 1000000000L) {
        ts->tv_sec++;
        ts->tv_nsec -= 1000000000L;
    }
}

static int before(const struct timespec *a, const struct timespec *b)
{
    return a->tv_sec < b->tv_sec ||
           (a->tv_sec == b->tv_sec && a->tv_nsec < b->tv_nsec);
}

/* Unlink and free a timer record. */
static void remove_timer(struct timer *t)
{
    struct timer **p;
    pthread_mutex_lock(&lock);
    for (p = &timers; *p; p = &(*p)->next)
        if (*p == t) {
            *p = t->next;
            break;
        }
    pthread_mutex_unlock(&lock);
    free(t);
}

static void *timer_thread(void *arg)
{
    struct timer *t = arg;
    struct timespec next, now;

    clock_gettime(CLOCK_MONOTONIC, &next);
    while (!stopped(t)) {
        add_ms(&next, t->delay);
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (before(&next, &now)) {      /* fell behind: restart from now */
            next = now;
            add_ms(&next, t->delay);
        }
        while (clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &next, NULL))
            ;                           /* interrupted: sleep again */
        if (stopped(t))
            break;
        t->cb(t->id, 0, &t->user, 0, 0);
        if (!t->periodic)
            break;
    }
    remove_timer(t);
    return NULL;
}

unsigned int timeSetEvent(unsigned int delay, unsigned int resolution,
                          timer_cb cb, unsigned int *user, unsigned int flags)
{
    struct timer *t;
    pthread_attr_t attr;
    pthread_t th;
    unsigned int id;
    int err;

    (void)resolution;
    if (!cb)
        return 0;
    t = calloc(1, sizeof *t);
    if (!t)
        return 0;
    t->delay = delay ? delay : 1;
    t->periodic = (flags & TIME_PERIODIC) != 0;
    t->cb = cb;
    if (user)
        t->user = *user;

    pthread_mutex_lock(&lock);
    if (++last_id == 0)
        last_id = 1;
    t->id = id = last_id;
    t->next = timers;
    timers = t;
    pthread_mutex_unlock(&lock);

    pthread_attr_init(&attr);
    pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
    err = pthread_create(&th, &attr, timer_thread, t);
    pthread_attr_destroy(&attr);
    if (err) {
        remove_timer(t);
        return 0;
    }
    return id;              /* t may already be freed (one-shot) */
}

/* Only flags the timer; its thread exits on its own (never joined). */
unsigned int timeKillEvent(unsigned int id)
{
    struct timer *t;
    pthread_mutex_lock(&lock);
    for (t = timers; t; t = t->next)
        if (t->id == id && !t->stop) {
            t->stop = 1;
            break;
        }
    pthread_mutex_unlock(&lock);
    return 0;
}
