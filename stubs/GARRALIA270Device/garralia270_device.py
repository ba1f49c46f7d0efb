#!/usr/bin/python3
# Stands in for a GARRALIA270 instrument on this machine (the device itself is not rebuilt).
# It answers what the program's device link sends (Device/Synchronisation/Base/FileTransfer.cs):
#  - SSH on --address:22 (the port the FSM.DotNetSSH stand-in always uses), login root with the
#    password the program sends; SCP uploads and downloads (scp -t / scp -f) go to and come from
#    DIR/files, which stands for the device's file system (/home, /var/lock, /sbin, /uboot, /lib);
#  - the commands the program runs there (pidof, kill, start of a program, chmod, rm, cp,
#    rm -rf /home/*.wav, /sbin/reboot, /sbin/poweroff, an installer archive) are answered from a
#    small process table and acted on inside DIR/files only; nothing is ever executed on this
#    machine; each command is written to DIR/commands.log;
#  - the device's socket protocol on --address:3491: setting the clock is acknowledged (this
#    machine's clock is left alone); a key upload is always refused.
# Needs Debian's python3-paramiko. Start: /usr/bin/python3 garralia270_device.py --dir DIR
# It writes DIR/files/var/lock/garralia270appInfo.xml (an mk2 needing no forced update) when
# missing; put the device's measurement file at DIR/files/home/predmain_garralia270_mk2.db and
# its wave files under DIR/files/home.
import argparse
import glob
import os
import shlex
import shutil
import socket
import sys
import threading
import time

import paramiko

DEVICE_INFO = """<?xml version="1.0" encoding="utf-8"?>
<DeviceInformation>
  <InfoVersion>1</InfoVersion>
  <FirmwareVersion>20137</FirmwareVersion>
  <KernelVersion>2004</KernelVersion>
  <FpgaVersion>54</FpgaVersion>
  <UBootVersion>13</UBootVersion>
  <SerialNr>270000001</SerialNr>
  <PcbIssue>9</PcbIssue>
  <ProcesID>1</ProcesID>
  <PcbNr>2700</PcbNr>
  <EqNr>1</EqNr>
</DeviceInformation>
"""


class Device:
    """The device's files, its running programs and the log of what it was asked to do."""

    def __init__(self, folder):
        self.files = os.path.realpath(os.path.join(folder, 'files'))
        self.log_file = os.path.join(folder, 'commands.log')
        self.lock = threading.Lock()
        self.running = {'garralia270app': 1201}
        self.next_pid = 1300
        self.open_shells = 0
        info = self.local('/var/lock/garralia270appInfo.xml')
        if not os.path.exists(info):
            os.makedirs(os.path.dirname(info), exist_ok=True)
            with open(info, 'w') as f:
                f.write(DEVICE_INFO)
        os.makedirs(self.local('/home'), exist_ok=True)

    def log(self, text):
        with self.lock, open(self.log_file, 'a') as f:
            f.write(text + '\n')
        print(text, flush=True)

    def local(self, path):
        """The file in DIR/files standing for the device path; nothing outside it is reached."""
        p = os.path.realpath(os.path.join(self.files, path.lstrip('/')))
        if p != self.files and not p.startswith(self.files + os.sep):
            raise ValueError('path outside the device: ' + path)
        return p

    def pidof(self, name):
        # A program started from the shell may still be on its way over the other connection.
        deadline = time.time() + 0.3
        while name not in self.running and self.open_shells and time.time() < deadline:
            time.sleep(0.02)
        return self.running.get(name)

    def shell_line(self, line):
        words = line.split()
        if not words:
            return
        self.log('shell: ' + line)
        if words[0] == 'kill' and len(words) == 3:
            pid = int(words[2])
            for name, p in list(self.running.items()):
                if p == pid:
                    del self.running[name]
        else:
            # "<program> > /dev/null 2>&1 &" starts the program
            name = os.path.basename(words[0])
            self.next_pid += 1
            self.running[name] = self.next_pid

    def command(self, command):
        """Answers one exec command: (exit status, stdout, stderr)."""
        self.log('exec: ' + command)
        words = [w for w in shlex.split(command) if w not in ('&', '>', '/dev/null', '2>&1')]
        if not words:
            return 0, '', ''
        name, args = words[0], words[1:]
        if name == 'pidof':
            pid = self.pidof(args[0])
            return (0, '%d\n' % pid, '') if pid else (1, '', '')
        if name == 'chmod':
            if os.path.exists(self.local(args[-1])):
                return 0, '', ''
            return 1, '', "chmod: %s: No such file or directory\n" % args[-1]
        if name == 'rm':
            for pattern in [a for a in args if not a.startswith('-')]:
                for p in glob.glob(self.local(pattern)):
                    if os.path.isdir(p):
                        shutil.rmtree(p)
                    else:
                        os.remove(p)
            return 0, '', ''
        if name == 'cp':
            source, target = self.local(args[0]), self.local(args[1])
            if not os.path.isfile(source):
                return 1, '', "cp: can't stat '%s': No such file or directory\n" % args[0]
            os.makedirs(os.path.dirname(target), exist_ok=True)
            shutil.copyfile(source, target)
            return 0, '', ''
        if name in ('/sbin/reboot', '/sbin/poweroff'):
            self.running.clear()
            return 0, '', ''
        if name.startswith('/home/') and os.path.isfile(self.local(name)):
            return 0, '', ''    # an installer archive: noted in the log only
        return 127, '', 'sh: %s: not found\n' % name


class Server(paramiko.ServerInterface):
    def __init__(self, user, password):
        self.user = user
        self.password = password
        self.requests = {}
        self.ready = threading.Condition()

    def get_allowed_auths(self, username):
        return 'password'

    def check_auth_password(self, username, password):
        if username == self.user and password == self.password:
            return paramiko.AUTH_SUCCESSFUL
        return paramiko.AUTH_FAILED

    def check_channel_request(self, kind, chanid):
        if kind == 'session':
            return paramiko.OPEN_SUCCEEDED
        return paramiko.OPEN_FAILED_ADMINISTRATIVELY_PROHIBITED

    def check_channel_pty_request(self, channel, term, width, height, pixelwidth, pixelheight, modes):
        return True

    def _request(self, channel, request):
        with self.ready:
            self.requests[channel.get_id()] = request
            self.ready.notify_all()
        return True

    def check_channel_exec_request(self, channel, command):
        return self._request(channel, command.decode('utf-8'))

    def check_channel_shell_request(self, channel):
        return self._request(channel, None)

    def wait_request(self, channel):
        with self.ready:
            self.ready.wait_for(lambda: channel.get_id() in self.requests, timeout=10)
            return self.requests.get(channel.get_id(), '')


def read_exact(channel, count):
    data = b''
    while len(data) < count:
        chunk = channel.recv(min(65536, count - len(data)))
        if not chunk:
            raise EOFError('connection closed')
        data += chunk
    return data


def read_line(channel):
    line = b''
    while not line.endswith(b'\n'):
        line += read_exact(channel, 1)
    return line.decode('utf-8').rstrip('\n')


def scp_sink(device, channel, args):
    """scp -t [-d] TARGET: the program uploads files."""
    target = device.local(args[-1])
    channel.sendall(b'\0')
    while True:
        try:
            line = read_line(channel)
        except EOFError:
            return 0
        if line.startswith('C'):
            mode, size, name = line[1:].split(' ', 2)
            path = os.path.join(target, name) if ('-d' in args or os.path.isdir(target)) else target
            channel.sendall(b'\0')
            data = read_exact(channel, int(size))
            read_exact(channel, 1)
            os.makedirs(os.path.dirname(path), exist_ok=True)
            with open(path, 'wb') as f:
                f.write(data)
            device.log('received %s (%d bytes)' % (path[len(device.files):], len(data)))
            channel.sendall(b'\0')
        elif line.startswith('E') or line.startswith('T') or line.startswith('D'):
            channel.sendall(b'\0')
        else:
            return 0


def scp_source(device, channel, flags, remote):
    """scp -f SOURCE: the program downloads a file."""
    read_exact(channel, 1)
    path = device.local(remote)
    if not os.path.isfile(path):
        channel.sendall(('\x01scp: %s: No such file or directory\n' % remote).encode())
        return 1
    data = open(path, 'rb').read()
    if 'p' in flags:
        mtime = int(os.path.getmtime(path))
        channel.sendall(('T%d 0 %d 0\n' % (mtime, mtime)).encode())
        read_exact(channel, 1)
    channel.sendall(('C0644 %d %s\n' % (len(data), os.path.basename(path))).encode())
    read_exact(channel, 1)
    channel.sendall(data + b'\0')
    read_exact(channel, 1)
    device.log('sent %s (%d bytes)' % (remote, len(data)))
    return 0


def serve_channel(device, server, channel):
    request = server.wait_request(channel)
    try:
        if request is None:
            device.open_shells += 1
            try:
                buffer = b''
                while True:
                    chunk = channel.recv(1024)
                    if not chunk:
                        break
                    buffer += chunk.replace(b'\r', b'\n')
                    while b'\n' in buffer:
                        line, buffer = buffer.split(b'\n', 1)
                        device.shell_line(line.decode('utf-8'))
            finally:
                device.open_shells -= 1
            return
        words = shlex.split(request)
        if words and words[0] == 'scp':
            device.log('exec: ' + request)
            flags = ''.join(w[1:] for w in words[1:-1] if w.startswith('-'))
            status = scp_sink(device, channel, words[1:]) if 't' in flags else scp_source(device, channel, flags, words[-1])
        else:
            status, out, err = device.command(request)
            channel.sendall(out.encode())
            channel.sendall_stderr(err.encode())
        channel.send_exit_status(status)
    except Exception as e:
        device.log('error: %s' % e)
        channel.send_exit_status(1)
    finally:
        channel.close()


def serve_ssh(device, host_key, sock, user, password):
    transport = paramiko.Transport(sock)
    transport.add_server_key(host_key)
    server = Server(user, password)
    try:
        transport.start_server(server=server)
    except (paramiko.SSHException, EOFError):
        return
    while transport.is_active():
        channel = transport.accept(1)
        if channel is not None:
            threading.Thread(target=serve_channel, args=(device, server, channel), daemon=True).start()


def serve_socket(device, sock):
    """The device's own message protocol: STX, 16-bit length, type, ..., ETX."""
    sock.settimeout(5)
    try:
        while True:
            header = sock.recv(3)
            if len(header) < 3:
                return
            length = header[1] << 8 | header[2]
            body = b''
            while len(body) < length - 3:
                chunk = sock.recv(length - 3 - len(body))
                if not chunk:
                    return
                body += chunk
            kind = body[0]
            if kind == 122:
                device.log('socket: set clock (not changed here)')
                sock.sendall(bytes([2, 0, 6, 123, 0, 3]))
            elif kind == 118:
                sock.sendall(bytes([2, 0, 6, 119, 0, 3]))
            elif kind == 120:
                device.log('socket: key upload of %d bytes refused' % (length - 5))
                text = b'key refused'
                sock.sendall(bytes([2, 0, len(text) + 6, 121, 1]) + text + bytes([3]))
            else:
                device.log('socket: message type %d not answered' % kind)
                return
    except (socket.timeout, OSError):
        return
    finally:
        sock.close()


def listen(address, port, handler):
    listener = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    listener.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    listener.bind((address, port))
    listener.listen(16)

    def loop():
        while True:
            sock, _ = listener.accept()
            threading.Thread(target=handler, args=(sock,), daemon=True).start()
    threading.Thread(target=loop, daemon=True).start()


def main():
    parser = argparse.ArgumentParser(description='GARRALIA270 stand-in (SSH/SCP and device socket) on a loopback address')
    parser.add_argument('--dir', required=True, help='folder of the stand-in: files/ (the device), commands.log, host key')
    parser.add_argument('--address', default='127.0.0.1')
    parser.add_argument('--ssh-port', type=int, default=22)
    parser.add_argument('--socket-port', type=int, default=3491)
    parser.add_argument('--user', default='root')
    parser.add_argument('--password', default='<password>')
    args = parser.parse_args()
    if not args.address.startswith('127.'):
        sys.exit('only a loopback address')

    os.makedirs(args.dir, exist_ok=True)
    device = Device(args.dir)
    key_file = os.path.join(args.dir, 'host_rsa_key')
    if not os.path.exists(key_file):
        paramiko.RSAKey.generate(2048).write_private_key_file(key_file)
    host_key = paramiko.RSAKey(filename=key_file)

    listen(args.address, args.ssh_port, lambda sock: serve_ssh(device, host_key, sock, args.user, args.password))
    listen(args.address, args.socket_port, lambda sock: serve_socket(device, sock))
    device.log('GARRALIA270 stand-in listening on %s:%d (ssh) and %s:%d (socket)' % (args.address, args.ssh_port, args.address, args.socket_port))
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
