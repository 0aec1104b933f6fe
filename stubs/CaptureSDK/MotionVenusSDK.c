/*
 * A small working replacement of the capture SDK's native library (MotionVenusSDK_x64.dll),
 * which can't be had here: the four calls that SyritorNetFrameManager makes. It listens on a
 * UDP port and holds the newest frame that the capture PC sent, one frame a datagram: the bytes
 * of _KHS53PosAttitude_managed (Pack=1, little-endian) up to remoteIP. CaptureSDK.targets builds
 * it with gcc as libMotionVenusSDK_x64.so, the name under which Mono finds the DllImport.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

/* _stream_header_managed and the 53 _SingleSkeleton_managed: what a datagram holds. */
#define FRAME_BYTES (131 + 53 * 196)
/* Then remoteIP, remotePort and sdkVersion, which this library fills in. */
#define FILLED_BYTES (FRAME_BYTES + 12)
/* 1.0.0, packed as major << 24 | mid << 16 | minor << 8. */
#define SDK_VERSION (1u << 24 | 0u << 16 | 0u << 8)
#define WAIT_MS 5

/* The receive thread polls while the main thread may close the port. */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int sock = -1;
static unsigned char frame[FRAME_BYTES];
static ssize_t frameLength;
static int frameHeld;
static struct sockaddr_in sender;

int MotionVenusSDK_ListenUDPPort(int nPort)
{
    struct sockaddr_in addr;
    int bufferSize = 1 << 20;
    int s = socket(AF_INET, SOCK_DGRAM, 0);
    if (s < 0)
        return -1;
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_addr.s_addr = htonl(INADDR_ANY);
    addr.sin_port = htons((unsigned short)nPort);
    if (bind(s, (struct sockaddr *)&addr, sizeof addr) != 0) {
        close(s);
        return -2;
    }
    if (setsockopt(s, SOL_SOCKET, SO_RCVBUF, &bufferSize, sizeof bufferSize) != 0) {
        close(s);
        return -3;
    }
    pthread_mutex_lock(&lock);
    sock = s;
    frameHeld = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

int MotionVenusSDK_CloseUDPPort(void)
{
    int result = -1;
    pthread_mutex_lock(&lock);
    if (sock >= 0) {
        close(sock);
        sock = -1;
        frameHeld = 0;
        result = 0;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

/* actorName is not read: every frame is handed on, and the manager matches the names. Waits
 * WAIT_MS at most for a datagram, then takes all that are queued, so the newest wins. */
int MotionVenusSDK_isNewFramePending(unsigned char *actorName)
{
    struct pollfd p;
    struct sockaddr_in from;
    socklen_t fromLength = sizeof from;
    ssize_t n;
    int held;
    pthread_mutex_lock(&lock);
    p.fd = sock;
    p.events = POLLIN;
    if (sock >= 0 && poll(&p, 1, frameHeld ? 0 : WAIT_MS) > 0) {
        while ((n = recvfrom(sock, frame, sizeof frame, MSG_DONTWAIT, (struct sockaddr *)&from, &fromLength)) >= 0) {
            frameLength = n;
            sender = from;
            frameHeld = 1;
            fromLength = sizeof from;
        }
    }
    held = frameHeld;
    pthread_mutex_unlock(&lock);
    return held;
}

/* Copies the held frame, fills in the sender's address and port and the SDK version, and
 * returns the byte count; 0 when no frame is held or its datagram was too short. */
int MotionVenusSDK_GetSkeletonsFrame(unsigned char *actorName, unsigned char *pKHS53PosAttitude)
{
    unsigned int port, version = SDK_VERSION;
    int result = 0;
    pthread_mutex_lock(&lock);
    if (frameHeld && frameLength >= FRAME_BYTES) {
        port = ntohs(sender.sin_port);
        memcpy(pKHS53PosAttitude, frame, FRAME_BYTES);
        memcpy(pKHS53PosAttitude + FRAME_BYTES, &sender.sin_addr.s_addr, 4);
        memcpy(pKHS53PosAttitude + FRAME_BYTES + 4, &port, 4);
        memcpy(pKHS53PosAttitude + FRAME_BYTES + 8, &version, 4);
        result = FILLED_BYTES;
    }
    frameHeld = 0;
    pthread_mutex_unlock(&lock);
    return result;
}
